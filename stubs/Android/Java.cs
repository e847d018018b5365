// Stand-in of Android for this app: Java.Lang, Java.IO and the namespaces the app only imports.
using System;
using System.IO;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object() { }
        /// <summary>
        /// Dispose does nothing in this stub, whereas in Xamarin.Android it releases the object's
        /// reference to its Java peer.
        /// </summary>
        public void Dispose() { }
    }

    public interface ICharSequence { }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message) { }
        /// <summary>
        /// This writes the .NET exception text, with its stack, to standard error. On Android the
        /// Java stack trace goes to System.err, which ends up in the device log.
        /// </summary>
        public void PrintStackTrace() { Console.Error.WriteLine(this); }
    }

    public class RuntimeException : Throwable { public RuntimeException(string message) : base(message) { } }
    public class ClassCastException : RuntimeException { public ClassCastException(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException(string message) : base(message) { } }
    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Throwable { public IOException(string message) : base(message) { } }
    public class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }

    public class File : Java.Lang.Object { }

    /// <summary>Names the file a ParcelFileDescriptor was opened on.</summary>
    public class FileDescriptor : Java.Lang.Object
    {
        internal string FilePath;
    }

    public abstract class InputStream : Java.Lang.Object
    {
        internal Stream Stream;
        public virtual int Read(byte[] buffer)
        {
            int n = Stream.Read(buffer, 0, buffer.Length);
            return n == 0 && buffer.Length > 0 ? -1 : n;
        }
        public virtual void Close() => Stream?.Dispose();
    }

    public abstract class OutputStream : Java.Lang.Object
    {
        internal Stream Stream;
        public virtual void Write(byte[] buffer, int offset, int count) => Stream.Write(buffer, offset, count);
        public virtual void Close() => Stream?.Dispose();
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(string path)
        {
            if (!System.IO.File.Exists(path))
                throw new FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
            Stream = System.IO.File.OpenRead(path);
        }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string path) { Stream = System.IO.File.Create(path); }
        public FileOutputStream(FileDescriptor fd) : this(fd.FilePath) { }
    }
}

// Namespaces the app imports without calling anything from them need one type each in a separate assembly.
namespace Java.Util.Concurrent { internal class NamespaceHolder { } }
namespace Java.Interop { internal class NamespaceHolder { } }
namespace Android.Text.Method { internal class NamespaceHolder { } }
namespace Android.Provider { internal class NamespaceHolder { } }
namespace Android.Print.Pdf { internal class NamespaceHolder { } }
namespace Android.Support.V4.Content.Res { internal class NamespaceHolder { } }
namespace Android.Support.V7.Widget { internal class NamespaceHolder { } }
