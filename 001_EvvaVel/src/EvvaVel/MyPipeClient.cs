using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; // For async delegates and Marshaling
using System.Threading; // For Thread()
using System.IO.Pipes;
using System.Diagnostics;

namespace EvvaVel
{
    /// <summary>
    /// Sends one fixed-size binary command over a local named pipe and unmarshals a single
    /// fixed-size ResponseData_t1 reply into m_objResponse.
    /// </summary>
    public class MyPipeClient
    {
        internal const int BufferSize = 1024;
        /// <summary>
        /// Counts live instances; it is raised in the constructor and lowered only in OnFinished,
        /// which runs at the end of every DoWorkCore call.
        /// </summary>
        private static int s_iInstanceCounter = 0;
        /// <summary>
        /// Static and shared by every instance, so only one command can be in flight across the
        /// whole process.
        /// </summary>
        private static volatile bool s_bHasFinishedPreviousCommand = true;
        private string ServerName;
        private string PipeName;
        private string FullPipeName;
        // Private fields
        //---------------------
        private EventHandler m_Finished;
        private byte[] m_PipeData;
        private int m_LengthPipeData;

        // Accessor
        protected object m_objResponse;
        
        public event EventHandler Finished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_Finished += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_Finished -= value;
            }
        }
        public ResponseData_t1 ServerResponse_t1
        {
            get
            {
                return (ResponseData_t1)m_objResponse;
            }
        }

        public MyPipeClient(string strPipeName)
        {
            // A second instance created before the previous one finished stops here when a
            // debugger is attached; without one, Debugger.Break may prompt to attach one.
            if (s_iInstanceCounter > 0)
            {
                Debugger.Break();
            }
            ++s_iInstanceCounter;

            ServerName = ".";
            PipeName = strPipeName;
            FullPipeName = @"\\" + ServerName + @"\pipe\" + PipeName;

            // Starts with an empty reply, so a caller reading ServerResponse_t1 after a failed
            // exchange sees zeroed fields rather than null.
            m_objResponse = new ResponseData_t1();
        }

        public void DoWork_Asynch()
        {
            // The thread uses whatever m_PipeData and m_LengthPipeData were last set by
            // DoWork_Synch_I; on a fresh instance these are still null and zero.
            Thread workerThread = new Thread(this.DoWorkCore);
            workerThread.Start();
        }

        /// <summary>
        /// iLength must be at least Marshal.SizeOf of the structure, otherwise StructureToPtr
        /// writes past the pinned byteCommand buffer.
        /// </summary>
        public void DoWork_Synch(object data, int iLength)
        {
            byte[] byteCommand = new byte[iLength];
            IntPtr pCommand = new IntPtr();
            byte[] arr = new byte[iLength];
            // byteCommand is pinned so the garbage collector cannot move it while StructureToPtr
            // writes into it through a raw pointer.
            unsafe
            {
                fixed (byte* pByte = byteCommand)
                {
                    pCommand = (IntPtr)pByte;
                    // Marshall the structure into a byte array for sending.
                    Marshal.StructureToPtr(data, pCommand, true);
                    // Copies the marshalled bytes into a second array, which is the one actually
                    // sent.
                    Marshal.Copy(pCommand, arr, 0, iLength);
                }
            }
            DoWork_Synch_I(arr, iLength);
        }
        public void DoWork_Synch_I(byte[] arr, int iLength)
        {
            m_PipeData = arr;
            m_LengthPipeData = iLength;
            DoWorkCore();
        }

        private void DoWorkCore()
        {
            // This check and set are two separate steps on a volatile flag, not an atomic
            // exchange; if the flag is already false the command is dropped and Finished is
            // raised without a new reply.
            if (s_bHasFinishedPreviousCommand)
            {
                s_bHasFinishedPreviousCommand = false;
            }
            else
            {
                OnFinished();
                return;
            }

            NamedPipeClientStream pipeClient = null;

            try
            {
                pipeClient =
                    new NamedPipeClientStream(ServerName, PipeName,
                    PipeDirection.InOut, PipeOptions.None);

                // Waits up to 5000 ms for the engine; a timeout throws, is caught and logged
                // below, and the reply stays as it was.
                pipeClient.Connect(5000);

                Console.WriteLine("CLIENT: The named pipe ({0}) is connected.", FullPipeName);

                // Message mode lets IsMessageComplete report whether a reply spans more than one
                // Read.
                pipeClient.ReadMode = PipeTransmissionMode.Message;

                pipeClient.Write(m_PipeData, 0, m_LengthPipeData);
                Console.WriteLine("CLIENT: Sent {0} bytes to server", m_LengthPipeData);

                // Every chunk of a reply is read until the message is complete; only a chunk whose
                // length equals exactly the size of ResponseData_t1 is decoded, and a later
                // full-size chunk overwrites an earlier one.
                do
                {
                    //From experience MSDN
                    //The PipeStream.Read returns the read bytes but it never blocks until all the bytes are read.
                    //Only returns 0 if the Pipe connection has been broken by the other end; 
                    //otherwise it blocks. You must call IsMessageComplete before processing any message.

                    byte[] arrByteBuffer = new byte[BufferSize];
                    int iBytesToRead = arrByteBuffer.Length;
                    int iActualReadBytes = pipeClient.Read(arrByteBuffer, 0, iBytesToRead);

                    // A reply larger than BufferSize arrives in pieces of at most 1024 bytes, so a
                    // structure larger than 1024 bytes can never match here.
                    if (iActualReadBytes == Marshal.SizeOf(typeof(ResponseData_t1)))
                    {
                        ByteArrayToStructure(arrByteBuffer, ref m_objResponse);

                        Console.WriteLine("CLIENT: Received {0} bytes from server", iActualReadBytes);
                    }
                    else if (iActualReadBytes == 0)
                    {
                        Console.WriteLine("*** ERROR: pipeClient.Read() failed -- the pipe Server may have terminated...");
                    }
                    else // Bogus number. We would see this if the Server sent something other than the expected structure
                    {
                        Console.WriteLine("*** ERROR: pipeClient.Read() returned {0} bytes -- this is not a valid structure...", iActualReadBytes);
                    }
                } while (pipeClient.IsMessageComplete == false);
            }
            catch (Exception ex)
            {
                Console.WriteLine("CLIENT: The client throws the error: {0}", ex.Message);
            }
            finally
            {
                if (pipeClient != null)
                {
                    pipeClient.Close();
                    pipeClient = null;
                }
            }

            // Reached after the finally block, including when an exception was caught, so the flag
            // and Finished are reset even when the exchange fails.
            s_bHasFinishedPreviousCommand = true;
            OnFinished();
        }


        protected virtual void OnFinished()
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot cause a null reference.
            EventHandler finished = this.m_Finished;

            // Decrements the process-wide counter that the constructor checks, so the next
            // instance no longer triggers the break.
            --s_iInstanceCounter;

            if (finished != null)
                finished(this, null);
        }

        /// <summary>
        /// bytearray must hold at least Marshal.SizeOf(obj) bytes; obj is replaced by a new boxed
        /// structure of the same runtime type.
        /// </summary>
        protected void ByteArrayToStructure(byte[] bytearray, ref object obj)
        {
            int len = Marshal.SizeOf(obj);
            IntPtr i = Marshal.AllocHGlobal(len);
            // Copy the array to unmanaged memory.
            Marshal.Copy(bytearray, 0, i, len);
            // Marshal the unmanaged memory to the object passed in.
            obj = Marshal.PtrToStructure(i, obj.GetType());
            // Free the unmanaged memory.
            Marshal.FreeHGlobal(i);
        }
    }
}
