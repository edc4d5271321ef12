// Stand-in for the phone's assets and media player (Android.Content.Res, Android.Media, Java.IO)
// and its locale (Java.Util). Assets are the files the build copies into Assets/ beside the app;
// the player decodes MP3 with NLayer to learn how long each file plays, and raises its events on
// the main looper as Android does.
using System;
using System.IO;
using System.Threading;
using Android.OS;

namespace Java.IO
{
    public class FileDescriptor
    {
        public FileDescriptor(string path) => Path = path;

        public string Path { get; }
    }
}

namespace Java.Util
{
    public class Locale
    {
        readonly string language, country;

        Locale(string language, string country)
        {
            this.language = language;
            this.country = country;
        }

        /// <summary>The device's language, read from LANG (e.g. es_MX.UTF-8); en_US where LANG names none.</summary>
        public static Locale Default
        {
            get
            {
                var lang = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('.', '@')[0];
                var parts = lang.Split('_');
                if (parts[0].Length != 2)
                    return new Locale("en", "US");
                return new Locale(parts[0].ToLowerInvariant(), parts.Length > 1 ? parts[1].ToUpperInvariant() : "");
            }
        }

        public override string ToString() => country == "" ? language : language + "_" + country;
    }
}

namespace Android.Content.Res
{
    public class AssetFileDescriptor
    {
        internal AssetFileDescriptor(string path)
        {
            FileDescriptor = new Java.IO.FileDescriptor(path);
            Length = new FileInfo(path).Length;
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }

        /// <summary>
        /// Always 0, because each asset here is a separate file; on Android the descriptor points
        /// into the APK, so the start offset is usually not zero.
        /// </summary>
        public long StartOffset => 0;

        public long Length { get; }

        /// <summary>Nothing is held open here: the player opens the file by its path when it prepares.</summary>
        public void Close()
        {
        }
    }

    public class AssetManager
    {
        public AssetFileDescriptor OpenFd(string fileName)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", fileName);
            // A missing asset raises System.IO.FileNotFoundException, where Android's
            // AssetManager.openFd throws java.io.FileNotFoundException.
            if (!File.Exists(path))
                throw new FileNotFoundException(fileName, fileName);
            return new AssetFileDescriptor(path);
        }
    }
}

namespace Android.Media
{
    public class MediaPlayer
    {
        readonly object gate = new object();
        Java.IO.FileDescriptor source;
        long offset, length;
        TimeSpan duration, position;
        DateTime startedAt;
        Timer completion;
        bool prepared;

        public event EventHandler Prepared;
        public event EventHandler Completion;

        public bool IsPlaying { get; private set; }

        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
        {
            if (source != null)
                throw new InvalidOperationException("setDataSource called in a state other than Idle");
            source = fd;
            this.offset = offset;
            this.length = length;
        }

        public void Prepare()
        {
            if (source == null)
                throw new InvalidOperationException("prepare called before setDataSource");
            using (var file = File.OpenRead(source.Path))
            {
                var data = new byte[length];
                file.Seek(offset, SeekOrigin.Begin);
                file.ReadExactly(data);
                using (var mp3 = new NLayer.MpegFile(new MemoryStream(data)))
                    duration = mp3.Duration;
            }
            prepared = true;
            position = TimeSpan.Zero;
            Looper.MainLooper.Post(() => Prepared?.Invoke(this, EventArgs.Empty));
        }

        public void Start()
        {
            lock (gate)
            {
                if (!prepared)
                    throw new InvalidOperationException("start called in an unprepared state");
                if (IsPlaying)
                    return;
                if (position >= duration)
                    position = TimeSpan.Zero;
                IsPlaying = true;
                startedAt = DateTime.UtcNow;
                Timer timer = null;
                // No sound is played. Playback is only this one-shot timer, which raises
                // Completion on the main looper once the remaining time (duration minus position)
                // has passed.
                timer = new Timer(_ => Looper.MainLooper.Post(() => Complete(timer)), null, duration - position, Timeout.InfiniteTimeSpan);
                completion = timer;
            }
        }

        void Complete(Timer timer)
        {
            lock (gate)
            {
                if (timer != completion || !IsPlaying)
                    return;
                CancelTimer();
                IsPlaying = false;
                position = duration;
            }
            Completion?.Invoke(this, EventArgs.Empty);
        }

        public void Pause()
        {
            lock (gate)
            {
                if (!IsPlaying)
                    return;
                CancelTimer();
                position += DateTime.UtcNow - startedAt;
                IsPlaying = false;
            }
        }

        /// <summary>Stops playback; as on Android, the player must be prepared again before it starts.</summary>
        public void Stop()
        {
            lock (gate)
            {
                CancelTimer();
                IsPlaying = false;
                prepared = false;
                position = TimeSpan.Zero;
            }
        }

        public void Reset()
        {
            Stop();
            source = null;
        }

        /// <summary>
        /// Release only resets, so the player can take a new source and be used again, where an
        /// Android player is in its End state after release and cannot be reused.
        /// </summary>
        public void Release() => Reset();

        void CancelTimer()
        {
            completion?.Dispose();
            completion = null;
        }
    }
}
