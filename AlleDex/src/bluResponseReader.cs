/*
 * Waits on a stream for a reply line from a blu2i device and checks it against an expected
 * blu2iResponse kind. The constructor does all the reading: it sets a 5000 ms read timeout, passes
 * each line from ReadLine to AnalyseResponse until one matches, then restores the caller's
 * timeout. Response and ToString return the last line AnalyseResponse recorded, and Success holds
 * the final verdict.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Threading;

namespace AlleDex
{
	public class bluResponseReader
	{
            public bool _bSuccess;

            private string _strDefaultResponse;

            /// <summary>
            /// Defaults to waiting for an OK-type reply.
            /// </summary>
            public bluResponseReader(Stream stream) : this(stream, blu2iResponse.OK)
            {
                _strDefaultResponse = "All OK";
            }

            private string _strResponse = string.Empty;
            private char[] buffer = new char[1];
		    
            public bluResponseReader(Stream stream, blu2iResponse responseCode)
		    {
                Console.WriteLine("blu2iResponse: ");

                _strResponse = string.Empty;

                // With NONE nothing is read, so Success stays false and Response stays empty.
                if (responseCode != blu2iResponse.NONE)
                {
                    int nOldTimeout = stream.ReadTimeout;

                    try
                    {
						stream.ReadTimeout = 5000;

						// loop until a good response is received
						String line = ReadLine(stream);
						// An empty line gives false unless the code is NONE, so reading stops only
						// on a match or when an exception leaves the loop.
						while ((_bSuccess = AnalyseResponse(line, responseCode)) == false)
                        {
							line = ReadLine(stream);
                        }

                        stream.Flush();
                    }
                    catch (TimeoutException)
                    {
						// A timeout leaves Success false and Response at the last line read or "NO
						// RESPONSE".
						;// empty body
					}
					catch (Exception e)
					{
						_strResponse = "NOT OK: " + e.ToString();
					}
					finally
					{
						// restore the original timeout
						stream.ReadTimeout = nOldTimeout;

						Console.WriteLine("ResponseString: " + _strResponse);
					}
                }
            }

            public bool Success
		    {
		        get { return _bSuccess; }
		    }

		    public string Response
		    {
		        get { return _strResponse; }
		    }



		    private string ReadLine(Stream stream)
		    {
			    StringBuilder sb = new StringBuilder();
			    int nWaitTime = stream.ReadTimeout;
			    // The counter grows by 10 on each pass, matching the 10 ms sleep, so with 5000
			    // there are at most 500 read attempts, about five seconds; a longer line comes
			    // back cut short.
			    for(int nWait = 0; nWait < nWaitTime; nWait+= 10)
			    {
				    byte[] b = new byte[1];
				    if(stream.Read(b, 0, 1) == 1)
				    {
					    // The newline ends the line and is dropped; any carriage return before it
					    // stays in the text.
					    if(b[0] == (byte)'\n')
					    {
						    break;
					    }
					    sb.Append((char)b[0]);
				    }
				    Thread.Sleep(10);
			    }
			    return sb.ToString();
		    }

		    private bool AnalyseResponse(string strMessage, blu2iResponse responseCode)
		    {
			    bool bSuccess = false;

			    if (strMessage.Length > 0)
			    {
				    if (responseCode == blu2iResponse.OK)
				    {
                        // Matching ignores case: a line "ok" uppercases to "OK" and succeeds.
                        if (strMessage.ToUpper().Contains("OK"))
                        {
                            bSuccess = true;
                        }

                        if (strMessage.ToUpper().Contains("+BTDISCONN"))
                        {
                            bSuccess = true;
                        }
				    }

                    // For CONNECT only a line containing +BTCONN succeeds, so an "OK" line returns
                    // false and the caller reads on.
                    if (responseCode == blu2iResponse.CONNECT)
                    {
                        if (strMessage.ToUpper().Contains("+BTCONN"))
                        {
                            bSuccess = true;
                        }
                    }
                    else if (responseCode == blu2iResponse.ANY)
                    {
                        bSuccess = true;
                    }

				    _strResponse = strMessage;

				    Console.WriteLine("ResponseString: " + _strResponse);
			    }
			    else
			    {
				    if (responseCode == blu2iResponse.NONE)
				    {
					    bSuccess = true;
				    }
                    else
                    {
                        _strResponse = "NO RESPONSE";
                    }
			    }

			    return bSuccess;
		    }

            public override string ToString()
            {
                return _strResponse;
            }
		}
}
