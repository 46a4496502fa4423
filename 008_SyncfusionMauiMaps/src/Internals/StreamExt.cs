using System.Text.Json;
using System.Threading.Tasks;

namespace Syncfusion.Maui.Maps.Internals
{
    using System;
    using System.IO;
    using System.Net.Http;
#if IOS
    using UIKit;
#endif
    internal sealed class StreamExt : Stream
    {
        private readonly Stream stream;
        private IDisposable? _additionalDisposable;

        public StreamExt(Stream wrapped, IDisposable? additionalDisposable)
        {
            if (wrapped == null) throw new ArgumentNullException(nameof(wrapped));
            this.stream = wrapped;
            _additionalDisposable = additionalDisposable;
        }

        public override bool CanRead { get { return this.stream.CanRead; } }
        public override bool CanSeek { get { return this.stream.CanSeek; } }
        public override bool CanWrite { get { return this.stream.CanWrite; } }
        public override long Length { get { return this.stream.Length; } }

        public override long Position
        {
            get { return this.stream.Position; }
            set { this.stream.Position = value; }
        }

        public override void Flush() { this.stream.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return this.stream.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return this.stream.Seek(offset, origin); }
        public override void SetLength(long value) { this.stream.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { this.stream.Write(buffer, offset, count); }

        protected override void Dispose(bool disposing)
        {
            this.stream.Dispose();
            _additionalDisposable?.Dispose();
            _additionalDisposable = null;
            base.Dispose(disposing);
        }

        public static async Task<Stream?> GetURIStream(Uri uri, System.Threading.CancellationToken cancellationToken, HttpClient client)
        {
            var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
                return null;

            Stream readResult = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            return new StreamExt(readResult, response);

        }
    }
}
