// Replacement for the MindSqualls library (NKH.MindSqualls) with a stand-in NXT brick, holding only the
// members LEMAS calls. No registry serves the library and these machines have no brick: the brick on
// port COMn is the folder $NXT_BRICKS/COMn, which stands for its flash memory, and every file operation
// is done on that folder for real. What the brick does with programs and motors is printed to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace NKH.MindSqualls
{
    public struct NxtGetDeviceInfoReply
    {
        public string nxtName;
    }

    public struct NxtFindFileReply
    {
        public bool FileFound;
        public byte handle;
        public string fileName;
        public UInt32 fileSize;
    }

    public struct NxtOpenReadReply
    {
        public byte handle;
        public UInt32 fileSize;
    }

    public enum NxtMotorPort
    {
        PortA,
        PortB,
        PortC
    }

    /// <summary>
    /// A brick on a serial port. Creating it never throws; Connect does when no brick answers.
    /// </summary>
    public class NxtBrick
    {
        private NxtCommunicationProtocol commLink;

        public NxtBrick(string portName)
        {
            commLink = new NxtCommunicationProtocol(portName);
        }

        public NxtCommunicationProtocol CommLink
        {
            get { return commLink; }
        }

        public bool IsConnected
        {
            get { return commLink.IsConnected; }
        }

        public void Connect()
        {
            commLink.Connect();
        }

        public void Disconnect()
        {
            commLink.Disconnect();
        }
    }

    /// <summary>
    /// The link to the brick. Every call but Disconnect throws while the link is not connected.
    /// </summary>
    public class NxtCommunicationProtocol
    {
        private const ushort BatteryLevel = 7400;

        private readonly string portName;
        private string folder;
        private bool connected;
        private string runningProgram;
        private readonly Dictionary<byte, Queue<string>> searches = new Dictionary<byte, Queue<string>>();
        private readonly Dictionary<byte, FileStream> files = new Dictionary<byte, FileStream>();
        private byte nextHandle;

        internal NxtCommunicationProtocol(string portName)
        {
            this.portName = portName;
        }

        internal bool IsConnected
        {
            get { return connected && Directory.Exists(folder); }
        }

        internal void Connect()
        {
            string bricks = Environment.GetEnvironmentVariable("NXT_BRICKS");
            if (string.IsNullOrEmpty(bricks) || !Directory.Exists(Path.Combine(bricks, portName)))
                throw new IOException("No NXT brick answers on " + portName + ".");
            folder = Path.Combine(bricks, portName);
            connected = true;
        }

        public void Disconnect()
        {
            if (!connected) return;
            foreach (FileStream stream in files.Values) stream.Dispose();
            files.Clear();
            searches.Clear();
            connected = false;
        }

        public NxtGetDeviceInfoReply? GetDeviceInfo()
        {
            CheckConnected();
            NxtGetDeviceInfoReply reply = new NxtGetDeviceInfoReply();
            reply.nxtName = "NXT";
            return reply;
        }

        /// <summary>
        /// Millivolts.
        /// </summary>
        public ushort? GetBatteryLevel()
        {
            CheckConnected();
            return BatteryLevel;
        }

        /// <summary>
        /// The first file matching fileMask: "*.*", "*.ext" or an exact name.
        /// </summary>
        public NxtFindFileReply? FindFirst(string fileMask)
        {
            CheckConnected();
            List<string> names = new List<string>();
            foreach (string path in Directory.GetFiles(folder))
            {
                string name = Path.GetFileName(path);
                if (fileMask == "*.*" || name == fileMask
                    || (fileMask.StartsWith("*.") && Path.GetExtension(name) == fileMask.Substring(1)))
                    names.Add(name);
            }
            names.Sort(StringComparer.Ordinal);
            byte handle = NewHandle();
            searches.Add(handle, new Queue<string>(names));
            return FindNext(handle);
        }

        /// <summary>
        /// The next file of the search that handle continues. FileFound is false when no more match,
        /// and the handle is then released.
        /// </summary>
        public NxtFindFileReply? FindNext(byte handle)
        {
            CheckConnected();
            Queue<string> search = searches[handle];
            NxtFindFileReply reply = new NxtFindFileReply();
            reply.handle = handle;
            if (search.Count == 0)
            {
                searches.Remove(handle);
                return reply;
            }
            reply.FileFound = true;
            reply.fileName = search.Dequeue();
            reply.fileSize = (UInt32)new FileInfo(Path.Combine(folder, reply.fileName)).Length;
            return reply;
        }

        /// <summary>
        /// Opens a new file for writing; a file of that name must not exist.
        /// </summary>
        public byte? OpenWrite(string fileName, UInt32 fileSize)
        {
            CheckConnected();
            return Open(new FileStream(Path.Combine(folder, fileName), FileMode.CreateNew, FileAccess.Write));
        }

        public void Write(byte handle, byte[] writeData)
        {
            CheckConnected();
            files[handle].Write(writeData, 0, writeData.Length);
        }

        public NxtOpenReadReply? OpenRead(string fileName)
        {
            CheckConnected();
            FileStream stream = new FileStream(Path.Combine(folder, fileName), FileMode.Open, FileAccess.Read);
            NxtOpenReadReply reply = new NxtOpenReadReply();
            reply.handle = Open(stream);
            reply.fileSize = (UInt32)stream.Length;
            return reply;
        }

        /// <summary>
        /// The next bytesToRead bytes of the file, fewer at its end.
        /// </summary>
        public byte[] Read(byte handle, ushort bytesToRead)
        {
            CheckConnected();
            byte[] buffer = new byte[bytesToRead];
            int read = files[handle].Read(buffer, 0, bytesToRead);
            Array.Resize(ref buffer, read);
            return buffer;
        }

        public void Close(byte handle)
        {
            CheckConnected();
            if (!files.ContainsKey(handle)) throw new IOException("Handle " + handle + " is not open.");
            files[handle].Dispose();
            files.Remove(handle);
        }

        public void Delete(string fileName)
        {
            CheckConnected();
            string path = Path.Combine(folder, fileName);
            if (!File.Exists(path)) throw new FileNotFoundException("No file " + fileName + " on the brick.", fileName);
            File.Delete(path);
        }

        public void StartProgram(string fileName)
        {
            CheckConnected();
            if (!File.Exists(Path.Combine(folder, fileName))) throw new FileNotFoundException("No program " + fileName + " on the brick.", fileName);
            runningProgram = fileName;
            Console.WriteLine(portName + ": running " + fileName);
        }

        public void StopProgram()
        {
            CheckConnected();
            Console.WriteLine(portName + ": " + (runningProgram == null ? "no program running" : "stopped " + runningProgram));
            runningProgram = null;
        }

        /// <summary>
        /// Runs the motor on motorPort at power, -100 to 100; 0 stops it.
        /// </summary>
        public void SetOutputState(NxtMotorPort motorPort, sbyte power)
        {
            CheckConnected();
            Console.WriteLine(portName + ": motor " + motorPort.ToString().Substring(4) + " power " + power);
        }

        private void CheckConnected()
        {
            if (!IsConnected) throw new InvalidOperationException("The brick on " + portName + " is not connected.");
        }

        private byte Open(FileStream stream)
        {
            byte handle = NewHandle();
            files.Add(handle, stream);
            return handle;
        }

        private byte NewHandle()
        {
            while (files.ContainsKey(nextHandle) || searches.ContainsKey(nextHandle)) nextHandle++;
            return nextHandle++;
        }
    }
}
