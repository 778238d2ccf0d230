using System;
using System.Threading;
using System.IO.Pipes;
using System.Runtime.InteropServices;

namespace EvvaVel
{
    /// <summary>
    /// Sends one fixed-size binary command record over a local named pipe and keeps the engine's
    /// reply as a ResponseData_t1. Each command gets a new instance. The static counter and flag
    /// below make all instances share one pipe session at a time.
    /// </summary>
    public class MyPipeClient
    {
        #region Classwide Data Memebers
        /// <summary>
        /// Size of the receive buffer. A reply is unmarshalled only when one read returns exactly
        /// Marshal.SizeOf(ResponseData_t1) bytes, so that size must stay within 1024.
        /// </summary>
        internal const int BufferSize = 1024;
        /// <summary>
        /// Together with the 100 ms sleep, this caps the constructor's wait for another instance at
        /// about 20 x 100 = 2000 ms.
        /// </summary>
        private const int MAX_ATTEMPTS = 20;
        private string ServerName; // the name of the pipe server
        private string PipeName; // the name of the pipe to use
        private string FullPipeName; // the combination of the servername and the pipename
        /// <summary>
        /// Number of live instances across the whole class. It is incremented in the constructor
        /// and decremented only through ReleaseInstance, for instances that were counted.
        /// </summary>
        static volatile int s_iInstanceCounter = 0; // static so that it is shared by all instances of this class
        /// <summary>
        /// Cleared while a pipe exchange is in progress. DoWorkCore drops a command rather than
        /// queueing it if another exchange has not finished.
        /// </summary>
        static volatile bool s_bHasFinishedPreviousCommand = true; // static so that it is shared by all instances of this class
        private static readonly object s_objLock = new object(); // guards the counter and the flag above
        private bool m_bCounted; // true while this instance is included in s_iInstanceCounter
        private byte[] m_PipeData; // data used to describe the command
        private int m_LengthPipeData; // amount of pipe data used to describe the command
        protected object m_objResponse; //RC sent back from the server
        #endregion
        #region Event
        /// <summary>
        /// The event
        /// </summary>
        public event EventHandler Finished;
        #endregion
        /// <summary>
        /// Gives the last reply, cast from the boxed response object. If no valid reply arrived,
        /// this is the default-constructed ResponseData_t1 set in the constructor.
        /// </summary>
        public ResponseData_t1 ServerResponse_t1 { get { return (ResponseData_t1)m_objResponse; } }
        /// <summary>
        /// The constructor
        /// </summary>
        public MyPipeClient(string strPipeName)
        {
            // The loop always runs all MAX_ATTEMPTS passes. It sleeps only while another instance
            // is counted, so with no other instance it costs no time.
            int iAttempts = 0;
            while (iAttempts < MAX_ATTEMPTS)
            {
                if (s_iInstanceCounter > 0)
                {
                    Thread.Sleep(100);
                }
                iAttempts++;
            }
            this.ServerName = ".";
            this.PipeName = strPipeName;
            // Built only for log messages. The connection itself uses ServerName and PipeName. For
            // example, with the name "P" this gives \\.\pipe\P.
            this.FullPipeName = @"\\" + this.ServerName + @"\pipe\" + this.PipeName;
            m_objResponse = new ResponseData_t1(); // will be filled in 
            // If another instance is still counted after the wait, the constructor returns early
            // without counting this instance. The names and the response object are already set.
            lock (s_objLock)
            {
                if (s_iInstanceCounter > 0)
                {
                    return;
                }
                else
                {
                    // The check above and this increment run under one lock, so only one
                    // thread can pass the check before the increment.
                    s_iInstanceCounter++;
                    m_bCounted = true;
                }
            }
        }

        #region threading utility
        /// <summary>
        /// Runs DoWorkCore on a new thread with whatever m_PipeData holds at that moment. Call
        /// DoWork_Synch_I or set the data first.
        /// </summary>
        public void DoWork_Asynch()
        {
            // Create a new thread and start it...
            Thread thread = new Thread(DoWorkCore);
            thread.Start();
        }
        #endregion

        #region winsock utility
        /// <summary>
        /// Marshals a structure into a byte array of iLength bytes and sends it synchronously.
        /// iLength must be at least Marshal.SizeOf of the structure's type, because StructureToPtr
        /// writes that many bytes into the pinned array.
        /// </summary>
        public void DoWork_Synch(Object data, int iLength)
        {
            byte[] rawStructureDataAsBytes;
            IntPtr buffer = IntPtr.Zero;
            try
            {
                rawStructureDataAsBytes = new byte[iLength];

                // The managed array is pinned so that StructureToPtr can write straight into it
                // through a raw pointer.
                unsafe
                {
                    fixed (byte* pbyte_raw_data = rawStructureDataAsBytes)
                    {
                        buffer = (IntPtr)pbyte_raw_data;

                        // The last argument, true, makes StructureToPtr destroy any old contents
                        // at the target first. On a freshly allocated array those contents are
                        // zero bytes.
                        Marshal.StructureToPtr(data, buffer, true);

                        // Copies the marshalled bytes into a second array, so the data sent does
                        // not depend on the pinned buffer after the fixed block ends.
                        byte[] raw_send_data = new byte[iLength];
                        Marshal.Copy(buffer, raw_send_data, 0, iLength);

                        DoWork_Synch_I(raw_send_data, iLength);

                    }
                }
            }
            catch (Exception exc)
            {
                // Every marshalling or send exception is caught here and discarded. The caller
                // then reads whatever reply was set before.
                String strErr = exc.Message;
                ReleaseInstance();
            }
        }

        /// <summary>
        /// Sends raw bytes that are already marshalled. Only the first iLength bytes of arr go over
        /// the pipe.
        /// </summary>
        public void DoWork_Synch_I(byte[] arr, int iLength)
        {
            m_PipeData = arr;
            m_LengthPipeData = iLength;
            DoWorkCore();
        }
        #endregion
        /// <summary>
        /// DoWork is the method contains the work that is done on a thread other than the UI thread.
        /// </summary>
        private void DoWorkCore()
        {
            // If another exchange is still in progress, this command is dropped. In that case no
            // reply is read and Finished is raised without a new reply.
            lock (s_objLock)
            {
                if (false == s_bHasFinishedPreviousCommand)
                {
                    OnFinished();
                    return;
                }
                else
                {
                    s_bHasFinishedPreviousCommand = false;
                }
            }

            NamedPipeClientStream pipeClient = null;
            try
            {
                // Uses the server name "." (the local machine) and a blocking, synchronous pipe.
                pipeClient = new NamedPipeClientStream(this.ServerName, this.PipeName, PipeDirection.InOut, PipeOptions.None);
                // Connect throws a TimeoutException after 5000 ms. The catch below only logs it,
                // and the code still falls through to reset the flag and raise Finished.
                pipeClient.Connect(5000); // wait five seconds for the connection to be established.
                Console.WriteLine(string.Format("CLIENT: The named pipe ({0}) is connected.", FullPipeName));
                // Message mode lets IsMessageComplete mark the end of one server reply, so a reply
                // is read as a loop of chunks.
                pipeClient.ReadMode = PipeTransmissionMode.Message;
                // Send data to the server
                pipeClient.Write(m_PipeData, 0, m_LengthPipeData);
                Console.WriteLine(string.Format("CLIENT: Sent {0} bytes to server", m_LengthPipeData));
                do
                {
                    // Receive the response from the server
                    byte[] buffer = new byte[BufferSize];
                    int iBufferSize = buffer.Length;
                    int iNBytesRead = pipeClient.Read(buffer, 0, iBufferSize);
                    // Only a chunk of exactly the reply structure's size is unmarshalled. Chunks
                    // of any other length are logged and ignored, so the previous reply value
                    // stays in place.
                    if (iNBytesRead == Marshal.SizeOf(typeof(ResponseData_t1)))
                    {
                        #region ResponseData_t1 unmarshalling
                        ByteArrayToStructure(buffer, ref m_objResponse);
                        Console.WriteLine(string.Format("CLIENT: Received {0} bytes from server", iNBytesRead));
                        #endregion
                    }
                    else if (iNBytesRead == 0)
                    {
                        Console.WriteLine(string.Format("*** ERROR: pipeClient.Read() failed -- the pipe Server may have terminated..."));
                    }
                    else
                    {
                        Console.WriteLine(string.Format("*** ERROR: pipeClient.Read() returned {0} bytes -- this is not a valid structure...", iNBytesRead));
                    }
                }
                while (!pipeClient.IsMessageComplete);
            }
            catch (Exception exc)
            {
                Console.WriteLine(string.Format("CLIENT: The client throws the error: {0}", exc.Message));
            }
            finally
            {
                if (pipeClient != null)
                {
                    pipeClient.Close();
                    pipeClient = null;
                }
            }

            // Reset after the finally block, so it runs after both a success and a caught
            // exception.
            s_bHasFinishedPreviousCommand = true;
            OnFinished();
        }
        /// <summary>
        /// OnFinished is the method that raises the Finished event
        /// </summary>
        protected virtual void OnFinished()
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
            // Decremented only when the constructor counted this instance.
            ReleaseInstance();
        }

        private void ReleaseInstance()
        {
            lock (s_objLock)
            {
                if (m_bCounted)
                {
                    m_bCounted = false;
                    s_iInstanceCounter--;
                }
            }
        }

        #region un/marshalling routines

        /// <summary>
        /// Copies Marshal.SizeOf(obj) bytes from the front of bytearray into unmanaged memory and
        /// rebuilds a new boxed structure of the same type. bytearray must hold at least that many
        /// bytes.
        /// </summary>
        protected void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            int len = Marshal.SizeOf(obj);
            IntPtr i = Marshal.AllocHGlobal(len);
            Marshal.Copy(bytearray, 0, i, len);
            obj = Marshal.PtrToStructure(i, obj.GetType());
            // If Copy or PtrToStructure throws, this line is skipped and the unmanaged block is
            // not freed.
            Marshal.FreeHGlobal(i);
        }

        #endregion
    }
}
