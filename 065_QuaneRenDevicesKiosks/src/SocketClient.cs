using System;
using System.Collections;
using System.Text;
using System.Net;
using System.Net.Sockets;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks {
	public class SocketClient {
        private Socket socket;
        private string remoteMACAddress = "";

        public SocketClient (Socket socket) {
            this.socket = socket;
            // These limits apply to the blocking Receive and Send calls themselves; the per-call
            // deadline is enforced separately through Select.
            this.socket.ReceiveTimeout = 60000;
            this.socket.SendTimeout = 60000;

            LoadMACAddress();
        }
        
        public IPEndPoint LocalEndPoint {
	        get {return (IPEndPoint) socket.LocalEndPoint;}
	    }
   
        public IPEndPoint RemoteEndPoint {
            get {return (IPEndPoint) socket.RemoteEndPoint;}
        }
	   
        public string RemoteMACAddress {
            // Upper-cased on every read, so the MAC keys the server builds from it have one letter
            // case.
            get {return remoteMACAddress.ToUpper();}
        }
        
        public void Close() {
            
            if (socket != null) {
                try {
                    // Shutdown can throw on a broken connection; the finally still releases the
                    // socket.
                    socket.Shutdown(SocketShutdown.Both);
                } finally {
                    socket.Close();
                }
            }

        }
        
        public void Read(byte[] buffer, int offset, int size, int microSeconds) {
            
            int bytesRead, readLength;
            readLength = size;
            // Starts at 1 so the closed-peer check at the top of the loop passes on the first
            // pass.
            bytesRead = 1;
            ArrayList checkList = new ArrayList(1);
            DateTime startTime, endTime;
            
            while (readLength > 0) {
                
                // Zero bytes after Select reported readable means the peer closed; the read
                // then fails rather than returning a partly filled buffer.
                if (bytesRead <= 0) {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                
                checkList.Clear();
                checkList.Add(socket);
                startTime = DateTime.UtcNow;
                // Select trims checkList to the sockets that became readable; an empty list means
                // the wait expired.
                Socket.Select(checkList, null, null, microSeconds);
                if (checkList.Count == 0) {
                    throw new System.TimeoutException(CultureStrings.ReadTimeOut);
                }
                
                // Fills from where the last receive stopped: with size 10 and 4 bytes already
                // read, readLength is 6 and writing starts at offset + 4.
                bytesRead = socket.Receive(buffer, offset + size - readLength, 
                    readLength, SocketFlags.None);
                readLength -= bytesRead;
                endTime = DateTime.UtcNow;
                
                TimeSpan timeDiff = endTime - startTime;
                // A zero-byte receive that also took the full timeout is reported as a timeout; a
                // faster one falls through to the ConnectionReset check on the next pass.
                if (bytesRead == 0 && (timeDiff.TotalMilliseconds * 1000) >= microSeconds) {
                    throw new System.TimeoutException(CultureStrings.ReadTimeOut);
                }
            }

        }
        
        public void Write(byte[] buffer, int offset, int size, int microSeconds) {
            
            ArrayList checkList = new ArrayList(1);
            checkList.Add(socket);
            // Only one writability wait is made, then the whole range goes to a single Send.
            Socket.Select(null, checkList, null, microSeconds);
            if (checkList.Count == 0) {
                throw new System.TimeoutException(CultureStrings.WriteTimeOut);
            }
            
            socket.Send(buffer, offset, size, SocketFlags.None);
            
        }

        #region Convert the binary MAC to a string
        /// <summary>
        /// Example: bytes 0x00, 0x1A, 0x2B become "00-1a-2b"; RemoteMACAddress later upper-cases
        /// the result.
        /// </summary>
        private static string MACToString(byte[] buf) {
			string str = "";
			for (int i = 0; i < buf.Length; i ++) {
				str += string.Format("{0:x2}", buf[i]);
				if (i < (buf.Length - 1)) {
					str += "-";
				}
			}
			return str;
		}
        #endregion
		
		#region Convert the binary IP to a string
        /// <summary>
        /// Prints the four bytes in the order BitConverter returns them, joined by dots; used only
        /// for the error log in LoadMACAddress.
        /// </summary>
        private static string IPToString(int ipAddress) {
			string str = "";
            byte[] arrayOfBytes = BitConverter.GetBytes(ipAddress);
			for (int i = 0; i < arrayOfBytes.Length; i ++) {
				str += string.Format("{0}", arrayOfBytes[i]);
				if (i < (arrayOfBytes.Length - 1)) {
					str += ".";
				}
			}
			return str;
		}
		#endregion

		//Был ли поток зарегистрирован в arp таблице
        private void LoadMACAddress() {
			IPAddress remoteARPIPAddress;
			string str;
			// Only the IPv4 loopback string takes this path, using the local machine's first MAC
			// formatted by FormatMAC instead of an ARP lookup.
			if(((IPEndPoint)socket.RemoteEndPoint).Address.ToString() == "127.0.0.1") {
                remoteMACAddress = FormatMAC(EnvironmentFactory.
                    Instance.HardwareEnvironment.FirstMACAddress);
                return;
            }
			
			ARP.ARPEntry[] table = ARP.LoadARP();
		    bool matchFound = false;	
			foreach (ARP.ARPEntry arpEntry in table) {
				try {
					//порожні елементи ігнориємо
					if (arpEntry.entryType == ARP.ARPEntryType.Empty) {
						continue;
					}
					//беремо ip адреси ппк
					remoteARPIPAddress = 
						new IPAddress(BitConverter.GetBytes(arpEntry.IPAddress));
					// Set for every non-empty entry before the comparison, so after a match the
					// field holds the matching entry's MAC.
					remoteMACAddress = MACToString(arpEntry.MACAddress);
					if (((IPEndPoint)socket.RemoteEndPoint).Address.ToString() == 
						remoteARPIPAddress.ToString()) {
						matchFound = true;
						break;
					}
				}
				#region Error
				catch (Exception e) {
					// A bad entry is logged with its fields, and the scan continues with the next
					// one.
					Log.Write(e);
					str = string.Format("arpEntryType: '{0}', remoteARPIPAddress; '{1}', remoteARPMACAddress: '{2}'",
						arpEntry.entryType.ToString(), 
						IPToString(arpEntry.IPAddress), MACToString(arpEntry.MACAddress));
					Log.Write(str, Log.MessageType.Error);
				}
				#endregion
			}
			//Если задний хост небыл найден
			if (!matchFound) {
				str = string.Format(CultureStrings.ARPEntryNotFound,
					(IPEndPoint)socket.RemoteEndPoint);
				// Throwing here fails the constructor, so no SocketClient exists for a peer
				// missing from the ARP table.
				throw new DeviceException(str);
			}
		}
		
		/// <summary>
		/// Expects an even-length string without separators: "001A2B3C4D5E" becomes
		/// "00-1A-2B-3C-4D-5E". An odd length makes the last Substring throw.
		/// </summary>
		string FormatMAC(string mac) {
		    
		    StringBuilder builder = new StringBuilder();
		    for(int i = 0; i < mac.Length; i+=2) {
		        if(i > 0) {
		            builder.Append("-");
		        }
		        builder.Append(mac.Substring(i, 2));
		    }
		    return builder.ToString();
		}
	}
}
