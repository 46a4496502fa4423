using Foundation;
using UIKit;

namespace Syncfusion.Maui.ImageEditor
{
    internal static class NativeHelper
    {
        /// <summary>
        /// A negative quality means no explicit compression, and only JPEG output uses it. An image
        /// that fails to merge gives an empty stream rather than null.
        /// </summary>
        internal static Stream GetMergedStream(UIImage uiImage, View layoutView, ImageFileType imageFileType, Size? requiredSize, float compressionQuality = -1)
        {
            var mergedImage = Syncfusion.Maui.Core.Internals.ImageEditorHelper.GetMergedImage(uiImage, layoutView, imageFileType.ToString(), requiredSize);

            if (mergedImage != null)
            {
                var stream = ConvertImageToStream(mergedImage, imageFileType, compressionQuality);

                return stream;
            }

            return Stream.Null;
        }

        /// <summary>
        /// Saves the image from the specified Stream to the device.
        /// </summary>
        /// <param name="image">The UIImage object to be merged with the view.</param>
        /// <param name="imageStream">The Stream containing the image data to be saved.</param>
        /// <param name="imageEditorInfo">The information about the image editor.</param>
        /// <param name="imageFileType">The image file type of the saved image.</param>
        /// <param name="filePath">The file path where the image will be saved.</param>
        /// <param name="fileName">The file name of the saved image.</param>
        /// <param name="layoutView">A layout that holds all the ImageEditor elements.</param>
        /// <param name="requiredSize">The required size for the image to be saved.</param>
        internal async static void SaveImage(UIImage image, Stream imageStream, IImageEditor imageEditorInfo, ImageFileType imageFileType, string? filePath, string? fileName, View? layoutView, Size? requiredSize)
        {
            // An empty stream means merging failed, so nothing is picked, raised or written.
            if (imageStream != null && imageStream != Stream.Null)
            {
                NSUrl? resultURL = null;
                string timeStamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
                // The default name is stamped to the second in UTC, for example
                // EditedImage_20240101_120000, so unnamed saves seldom collide.
                fileName = string.IsNullOrEmpty(fileName) ? "EditedImage_" + timeStamp : fileName;
                string extension = ImageHelper.GetImageExtension(imageFileType);
                if (filePath == null)
                {
                    // A handler that returns true suppresses the system picker; the URL then stays
                    // null and the fallback folder is used.
                    if (!imageEditorInfo.RaiseSavePickerOpening())
                    {
                        // The picker writes the current stream to the chosen URL before returning,
                        // so a file already exists there.
                        resultURL = await ImageSaveService.Instance.GetImageLocationInfo(fileName + "." + extension, imageStream);
                    }
                    if (resultURL != null)
                    {
                        // The user may rename the file in the picker, so the name and folder are
                        // taken back from the returned URL.
                        fileName = Path.GetFileNameWithoutExtension(resultURL.LastPathComponent);
                        filePath = resultURL.RemoveLastPathComponent().Path!;
                    }
                }
                // This is repeated because the picker URL can yield an empty name.
                fileName = string.IsNullOrEmpty(fileName) ? "EditedImage_" + timeStamp : fileName;
                // Without a picker result, saving falls back to the user's Pictures folder.
                filePath ??= Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                var imageSaveEventArgs = new ImageSavingEventArgs()
                {
                    ImageStream = imageStream,
                    FileType = imageFileType,
                    FileName = fileName,
                    FilePath = filePath
                };
                // Handlers may change the name, folder, type or compression, or cancel; the values
                // are compared against the originals below.
                imageSaveEventArgs = imageEditorInfo.RaiseImageSaving(imageSaveEventArgs);
                if (imageSaveEventArgs.Cancel)
                {
                    // The picker has already written the file, so a cancel must delete it to leave
                    // nothing behind.
                    if (resultURL != null)
                        NSFileManager.DefaultManager.Remove(resultURL, out _);
                }
                else
                {
                    // Only a quality within 0 to 1 triggers a re-encode; the picker-written file
                    // is then overwritten with the compressed bytes.
                    if (imageSaveEventArgs.CompressionQuality >= 0 && imageSaveEventArgs.CompressionQuality <= 1)
                    {
                        // The re-encode uses the original file type, even if a handler changed the
                        // type in the event args.
                        imageStream = GetMergedStream(image, layoutView!, imageFileType, requiredSize, imageSaveEventArgs.CompressionQuality);
                        if (resultURL != null)
                            await WriteImageStream(imageStream, resultURL.Path ?? string.Empty, CancellationToken.None);
                    }
                    // The picker file is kept only when the handler left the type, folder and name
                    // unchanged.
                    if (resultURL != null && imageSaveEventArgs.FileType == imageFileType && imageSaveEventArgs.FilePath == filePath && imageSaveEventArgs.FileName == fileName)
                    {
                        ImageHelper.RaiseImageSavedEvent(Path.GetFullPath(resultURL.Path!), imageEditorInfo);
                    }
                    else
                    {
                        // Otherwise the picker file is discarded and the stream is written again
                        // at the location the handler chose.
                        if (resultURL != null)
                            NSFileManager.DefaultManager.Remove(resultURL, out _);
                        fileName = imageSaveEventArgs.FileName + "." + ImageHelper.GetImageExtension(imageSaveEventArgs.FileType);
                        filePath = Path.GetFullPath(Path.Combine(imageSaveEventArgs.FilePath, fileName));
                        if (imageStream.CanSeek)
                            imageStream.Seek(0, SeekOrigin.Begin);
                        var imageByte = NSData.FromStream(imageStream);
                        // The save result is ignored, so the saved event is raised even when
                        // writing fails.
                        imageByte?.Save(filePath, false, out _);
                        ImageHelper.RaiseImageSavedEvent(filePath, imageEditorInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the image into a stream.
        /// </summary>
        /// <param name="image">The image to be converted into a stream.</param>
        /// <param name="imageFileType">The type of image file.</param>
        /// <param name="compressionQuality">The compression quality of the image in case of JPEG, scaled between 0 and 1.</param>
        /// <returns>The converted image stream.</returns>
        internal static Stream ConvertImageToStream(UIImage? image, ImageFileType imageFileType, float compressionQuality)
        {
            if (image is null)
            {
                return Stream.Null;
            }

            // Every non-JPEG type is encoded as PNG.
            if (imageFileType == ImageFileType.Jpeg)
            {
                NSData? jpegData;
                
                // Values outside 0 to 1, including the default -1, use the platform's default JPEG
                // quality.
                if (compressionQuality >= 0 && compressionQuality <= 1)
                {
                    jpegData = image.AsJPEG((nfloat)compressionQuality);
                }
                else
                {
                    jpegData = image.AsJPEG();
                }

                if (jpegData != null)
                {
                    return jpegData.AsStream();
                }
            }
            else
            {
                var pngData = image.AsPNG();
                if (pngData != null)
                {
                    return pngData.AsStream();
                }
            }

            // Reached when encoding returns no data.
            return Stream.Null;
        }

        /// <summary>
        /// Opens a file picker and get the image url.
        /// </summary>
        /// <returns>The selected image.</returns>
        internal static async Task<string> ImagePickAsync()
        {
            // Both cases are listed so extensions match regardless of case.
            var allowedtypes = new string[] { "png", "jpeg", "jpg", "bmp", "PNG", "JPEG", "JPG", "BMP" };
            var taskResult = new TaskCompletionSource<string>();
            using var documentPicker = new UIDocumentPickerViewController(allowedtypes, UIDocumentPickerMode.Open)
            {
                // Set a delegate to the UIDocumentPickerViewController object.
                Delegate = new ImagePickerDelegate
                {
                    ImageFileHandler = urls => GetImage(urls, taskResult)
                }
            };
            var parentController = Microsoft.Maui.ApplicationModel.WindowStateManager.Default.GetCurrentUIViewController();
            // With no current view controller the picker never appears and the returned task does
            // not complete.
            parentController?.PresentViewController(documentPicker, true, null);
            return await taskResult.Task;
        }

        /// <summary>
        /// Get the image stream from the icloud.
        /// </summary>
        /// <param name="urls">The url of the image.</param>
        /// <param name="taskResult">The result of the task to be completed.</param>
        internal static void GetImage(NSUrl[] urls, TaskCompletionSource<string> taskResult)
        {
            if (urls != null && urls.Count() > 0)
            {
                // Only the first selected URL is used.
                taskResult.TrySetResult(urls[0].Path ?? string.Empty);
            }
            // Setting the result a second time has no effect after a path is set; this line
            // completes the task with an empty string when nothing was picked.
            taskResult.TrySetResult(string.Empty);
        }

        /// <summary>
        /// Writes the stream content to the provided filePath.
        /// </summary>
        /// <param name="stream">Stream whose content is written to the file</param>
        /// <param name="filePath">FilePath of the image to be saved</param>
        /// <param name="cancellationToken">Token to notify operation cancellation</param>
        /// <returns>Task that represents the task to save the image to the specified file path</returns>
        internal async static Task WriteImageStream(Stream stream, string filePath, CancellationToken cancellationToken)
        {
            // OpenOrCreate keeps any existing bytes, so the length is reset to avoid leaving a
            // longer file's tail.
            await using (FileStream outputFileStream = new(filePath, FileMode.OpenOrCreate))
            {
                outputFileStream.SetLength(0);
                // The stream may already have been read, so it is rewound when it can seek.
                if (stream.CanSeek)
                    stream.Seek(0, SeekOrigin.Begin);
                await stream.CopyToAsync(outputFileStream, cancellationToken);
            }
        }

        /// <summary>
        /// Gets the cropped image from the provided view.
        /// </summary>
        /// <param name="view">The view containing the image to be cropped.</param>
        /// <param name="cropArea">Defines the area within the given image to be cropped.</param>
        /// <param name="cropSize">The target size for the cropped image.</param>
        /// <param name="cropShapeType">The defined crop shape type of the image.</param>
        /// <param name="imageFileType">The image file type of the cropped image to be retrieved.</param>
        /// <returns>The stream of the cropped image.</returns>
        internal static Stream GetCroppedImageStream(View? view, Rect cropArea, Size cropSize, string? cropShapeType, string imageFileType)
        {
            if (view is null)
            {
                return Stream.Null;
            }

            var mergedImage = Syncfusion.Maui.Core.Internals.ImageEditorHelper.GetMergedImage(null, view, imageFileType, null);

            // The merge can return null; the image check below handles that case.
            UIImageView? imageView = new UIImageView(mergedImage);
            if (imageView?.Image != null)
            {
                // The final argument 1 is the scale passed to the crop.
                var croppedImage = Syncfusion.Maui.Core.Internals.ImageEditorHelper.GetCroppedImage(cropArea, cropSize, cropShapeType, imageFileType, imageView, 1);
                if (croppedImage != null)
                {
                    return Syncfusion.Maui.Core.Internals.ImageEditorHelper.GetUIImageStream(croppedImage, imageFileType);
                }
            }

            return Stream.Null;
        }
    }
}
