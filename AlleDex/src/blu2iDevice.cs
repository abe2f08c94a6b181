using System;
using System.Text;
using System.IO;
using System.Threading;

namespace AlleDex
{
	/// <summary>
	/// Commands are static and take the stream, so the single instance holds no state.
	/// </summary>
	public class blu2iDevice
	{
        private static blu2iDevice _instance;

        private blu2iDevice() { }

        public static blu2iDevice GetInstance()
        {
            if(_instance == null)
            {
                _instance = new blu2iDevice();
            }
            return _instance;
        }

        public static string GetVersion(Stream stream)
        {
            Console.WriteLine("VERSION");

            if (sendSyncCmd(stream) == false)
            {
                return String.Empty;
            }

            // The reply is read before the connect command goes out, so it holds the VERSION
            // answer rather than the CONNECT one.
            bluResponseReader response = sendCmd(stream, "VERSION", blu2iResponse.ANY);


            // Even when VERSION got a reply, an empty string is returned if the device does not
            // answer CONNECT.
            if (sendConnectCmd(stream) == false)
            {
                return String.Empty;
            }

            return response.ToString();
        }

        ///<summary>
        /// changes the baud rate of the communication channel to 9600bps
        ///</summary>
        public static bool ChangeBaud_9600(Stream stream)
        {
            // start timer
            int nTimeStarted = Environment.TickCount;

            //
            // initial sync cmd to make sure device is responding to at cmds
            //
            if (sendSyncCmd(stream) == false)
            {
                return false;
            }

            //
            // send change baud cmd
            //
            bluResponseReader response = sendCmd(stream, "AT+ABAUD=0", blu2iResponse.OK);


            //
            // second sync cmd to make sure device is responding to at cmds
            //
            if (sendConnectCmd(stream) == false)
            {
                return false;
            }

            //
            // wait 500ms for the change baud cmd to catch
            //
            System.Threading.Thread.Sleep(500);

            // stop timer
            nTimeStarted = Environment.TickCount - nTimeStarted;

            // Includes the 750 ms of fixed pauses in the sync step plus the 500 ms wait, so it is
            // at least 1250 ms.
            Console.WriteLine("Time elapsed(ms): {0}", nTimeStarted);

            return response.Success;
        }

		///<summary>
		/// changes the baud rate of the communication channel to 115200bps
		///</summary>
		public static bool ChangeBaud_115200(Stream stream)
		{
			// start timer
			int nTimeStarted = Environment.TickCount;

			//
			// initial sync cmd to make sure device is responding to at cmds
			//
			if (sendSyncCmd(stream) == false)
			{
				return false;
			}

			//
			// send change baud cmd
			//
			bluResponseReader response = sendCmd(stream, "AT+ABAUD=2", blu2iResponse.ANY);


			//
			// second sync cmd to make sure device is responding to at cmds
			//
			if (sendConnectCmd(stream) == false)
			{
				return false;
			}

			//
			// wait 500ms for the change baud cmd to catch
			//
			System.Threading.Thread.Sleep(500);

			// stop timer
			nTimeStarted = Environment.TickCount - nTimeStarted;

			Console.WriteLine("Time elapsed(ms): {0}", nTimeStarted);

			// This command expects blu2iResponse.ANY, while the 9600 variant requires OK.
			return response.Success;
		}

        ///<summary>
        /// send initial cmd to make sure device is responding to at cmds
        ///</summary>
        private static bool sendSyncCmd(Stream stream)
        {
            Console.WriteLine("SendSyncCmd");

            //
            // If you send two or three '!' in fast succession, and sleep 150 msec in between, you should be all sync'ed
            //
            Thread.Sleep(150);
            // Fixed delay per sync is 150 + 3 × 150 + 150 = 750 ms.
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(150);
                stream.WriteByte((byte)'!');
            }

            Thread.Sleep(150);

            bluResponseReader reader = new bluResponseReader(stream, blu2iResponse.OK);
            return reader.Success;

        }

        ///<summary>
        /// send connect cmd and wait for the connect response
        ///</summary>
        private static bool sendConnectCmd(Stream stream)
        {
            Console.WriteLine("SendConnectCmd");

            bluResponseReader reader = sendCmd(stream, "at@btconn", blu2iResponse.CONNECT);

            return reader.Success;
        }

        private static bluResponseReader sendCmd(Stream stream, string strCmd, blu2iResponse response)
        {
            // Trimming leaves "\r" as the only terminator, so "VERSION " is sent as "VERSION\r".
            strCmd = strCmd.Trim();

            strCmd = strCmd + "\r";

            Console.WriteLine("CMD: " + strCmd);

            // ASCIIEncoding turns any non-ASCII character into '?'.
            ASCIIEncoding encoding = new ASCIIEncoding();

            byte[] outBuffer = encoding.GetBytes(strCmd);
            stream.Write(outBuffer, 0, outBuffer.Length);

            // The reader is returned whether or not it succeeded; callers check Success.
            bluResponseReader responseReader = new bluResponseReader(stream, response);

            return responseReader;
        }
	}
}
