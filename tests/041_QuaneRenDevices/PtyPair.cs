using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using QuaneRen.Devices;

namespace QuaneRen.Tests.Devices
{
    /// <summary>
    /// A pty pair from socat: the driver opens /dev/ttyS&lt;Number&gt; (what Port(COM, n) names on
    /// Unix), the test drives the far end. Mono opens ptys only with ptymodem.so preloaded (see
    /// QuaneRen.Tests.csproj).
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        static int next = 60;
        readonly Process socat;
        readonly string near;
        public readonly int Number;
        public readonly SerialPort Far;

        public PtyPair()
        {
            Number = Interlocked.Increment(ref next);
            near = "/dev/ttyS" + Number;
            string far = Path.Combine(Path.GetTempPath(), "far" + Number + "_" + Process.GetCurrentProcess().Id);
            socat = Process.Start(new ProcessStartInfo("socat", "-T 60 pty,raw,echo=0,link=" + near + " pty,raw,echo=0,link=" + far) { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(near) && File.Exists(far)); i++)
                Thread.Sleep(100);
            Far = new SerialPort(far, 9600) { ReadTimeout = 10000 };
            Far.Open();
        }

        public Port Port { get { return new Port(PortType.COM, Number); } }

        /// <summary>Reads exactly count bytes from the far end.</summary>
        public byte[] Read(int count)
        {
            byte[] b = new byte[count];
            for (int i = 0; i < count; i++)
                b[i] = (byte)Far.ReadByte();
            return b;
        }

        public void Write(params byte[] data)
        {
            Far.Write(data, 0, data.Length);
        }

        public void Dispose()
        {
            Far.Close();
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
            File.Delete(near);
            File.Delete(Far.PortName);
        }
    }
}
