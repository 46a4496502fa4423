using System;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// MapSource class contains the map shape information.
    /// </summary>
    public class MapSource
    {
        #region Public API

        /// <summary>
        /// Create a new map source from the stream.
        /// </summary>
        /// <param name="stream">The stream containing the map shape information of.</param>
        /// <returns>MapSource.</returns>
        public static MapSource FromStream(Stream stream)
        {
            // The stream is kept, not read, so it must stay open until the map loads it.
            return new JsonStreamMapSource() { JsonStream = stream };
        }

        /// <summary>
        /// Create a new map source from a shape and dbf stream.
        /// </summary>
        /// <param name="shpStream">The stream containing the map shape information of.</param>
        /// <param name="dbfStream">The stream containing the map dbf information..</param>
        /// <returns>MapSource.</returns>
        public static MapSource FromStream(Stream shpStream, Stream dbfStream)
        {
            // Both streams are stored as given and are read later together, so the shape and
            // attribute data must describe the same features.
            return new ShapeStreamMapSource() { ShapeStream = shpStream, DbfStream = dbfStream };
        }
        
        /// <summary>
        /// Create a new map source from the shape information uri.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>MapSource.</returns>
        public static MapSource FromUri(Uri uri)
        {
            return new UriMapSource() { Uri = uri };
        }

        /// <summary>
        /// Create a new map source from an embedded resource.
        /// </summary>
        /// <param name="resourceId">The resource name.</param>
        /// <param name="sourceAssembly">Assembly where resource is embedded(calling assembly default).</param>
        /// <returns>MapSource.</returns>
        public static MapSource FromResource(string resourceId, Assembly sourceAssembly = null)
        {
            // The calling assembly is captured here, inside this public method, so a caller that
            // omits the assembly is looked up in its own resources.
            sourceAssembly = sourceAssembly ?? Assembly.GetCallingAssembly();
            Stream stream = sourceAssembly.GetManifestResourceStream(resourceId);
            // The comparison is case sensitive, so a name ending in ".SHP" is treated as a single
            // JSON stream.
            if (Path.GetExtension(resourceId) == ".shp")
            {
                // The attribute table is expected beside the shape file with the same name ending
                // in ".dbf". Replace changes every ".shp" in the name, not only the extension.
                Stream DbfStream = sourceAssembly.GetManifestResourceStream(resourceId.Replace(".shp", ".dbf"));
                return FromStream(stream, DbfStream);
            }
            return FromStream(stream);
        }

        /// <summary>
        /// Create a new map source from an file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>MapSource.</returns>
        public static MapSource FromFile(string filePath)
        {
            return new FileMapSource() { File = filePath };
        }

        #endregion

        #region OpersOverload

        /// <summary>
        /// Method that returns the MapSource for a specified file or stream.
        /// </summary>
        /// <param name="source">The string.</param>
        /// <returns>returns the MapSource.</returns>
        public static implicit operator MapSource(string source)
        {
            if (Uri.TryCreate(source, UriKind.Absolute, out Uri uri) && uri.Scheme != "file")
            {
                return FromUri(uri);
            }
            return FromFile(source);
        }

        /// <summary>
        /// Method that returns MapSource for a specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>returns a MapSource.</returns>
        public static implicit operator MapSource(Stream stream)
        {
            return FromStream(stream);
        }

        /// <summary>
        /// Method which return the MapSource for a specified Uri.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>returns a MapSource.</returns>
        public static implicit operator MapSource(Uri uri)
        {
            // A null URI is routed through the string conversion with an empty string, so it
            // becomes a file source rather than throwing.
            if (uri == null)
                return (MapSource)string.Empty;
            // FromUri accepts any URI, but this conversion rejects a relative one, since it could
            // not be resolved without a base address.
            if (!uri.IsAbsoluteUri)
                throw new ArgumentException("uri is relative");
            return FromUri(uri);
        }

        #endregion
    }

    #region Implementions

    /// <summary>
    /// FileMapSource class.
    /// </summary>
    internal sealed class FileMapSource : MapSource
    {
        #region Properties

        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        /// <value>The file.</value>
        internal string File { get; set; }

        #endregion
    }

    /// <summary>
    /// ShapeStreamMapSource class.
    /// </summary>
    internal sealed class ShapeStreamMapSource : MapSource
    {
        #region Properties

        /// <summary>
        /// Gets or sets the shape stream.
        /// </summary>
        /// <value>The shape stream.</value>
        internal Stream ShapeStream { get; set; }

        /// <summary>
        /// Gets or sets the dbf stream.
        /// </summary>
        /// <value>The dbf stream.</value>
        internal Stream DbfStream { get; set; }

        #endregion
    }

    /// <summary>
    /// JsonStreamMapSource class.
    /// </summary>
    internal sealed class JsonStreamMapSource : MapSource
    {
        #region Properties

        /// <summary>
        /// Gets or sets the json stream.
        /// </summary>
        /// <value>The json stream.</value>
        internal Stream JsonStream { get; set; }

        #endregion
    }

    /// <summary>
    /// UriMapSource class.
    /// </summary>
    internal sealed class UriMapSource : MapSource
    {
        #region Properties

        /// <summary>
        /// Gets or sets the URI.
        /// </summary>
        /// <value>The URI.</value>
        internal Uri Uri { get; set; }

        #endregion
    }
    #endregion
}
