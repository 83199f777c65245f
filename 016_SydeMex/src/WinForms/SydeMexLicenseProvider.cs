using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel.Design;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    class SydeMexLicenseProvider : LicenseProvider
    {
        [DllImport("rs_licw.dll")]
        private static extern void Validate([In][MarshalAs(UnmanagedType.BStr)]string path, out int ret);

        class DeveloperLicense : License
        {
            public override string LicenseKey
            {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return "Copyright © 2005-2018 Example Vendor, L.L.C. All rights reserved."; } }

            public delegate void CheckLicenseDelegate(int value);

            internal struct UdpState
            {
                public UdpClient udp;
                public IPEndPoint ep;
                public CheckLicenseDelegate checker;
            }

            IAsyncResult receiveResult;
            System.Threading.Timer broadcastTimer;
            int licenseNumber;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void Dispose()
            {
                StopBroadcast();

                StopListening();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal DeveloperLicense(string licenseFilePath)
            {
                licenseNumber = -1;
                
                if (licenseFilePath != null)
                {
                    char licenseType;
                   
                    ReadLicenseFile(licenseFilePath, out licenseType, out licenseNumber);

                    // Only a non-negative number with a type other than U, V, W or X starts the
                    // network check. A failed read leaves -1, so nothing is started.
                    if (licenseNumber >= 0 && licenseType != 'U' && licenseType != 'V' && licenseType != 'W' && licenseType != 'X')
                    {
                        StartListening();
                        StartBroadcast(licenseNumber);
                    }
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void StartListening()
            {
                try
                {
                    UdpState udpState = new UdpState();
                    udpState.ep = new IPEndPoint(IPAddress.Any, 13355);
                    // Binding fails if the port is already taken. Receiving is then skipped, but
                    // broadcasting still starts.
                    udpState.udp = new UdpClient(udpState.ep);
                    udpState.checker = new CheckLicenseDelegate(CheckLicense);
                    receiveResult = udpState.udp.BeginReceive(new AsyncCallback(OnReceive), udpState);
                }
                catch (Exception)
                {
                    receiveResult = null;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void StopListening()
            {
                if (receiveResult == null)
                    return;

                try
                {
                    ((UdpState)receiveResult.AsyncState).udp.Close();
                    receiveResult = null;
                }
                catch (Exception)
                {
                    receiveResult = null;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            bool ReadLicenseFile(string path, out char licenseType, out int number)
            {
                try
                {
                  
                    StreamReader streamReader = new StreamReader(path);
                   
                   string line = "";
                    // The licence data is on the fourth line. If the file has fewer lines, line
                    // ends up null and the indexing below throws, which the catch turns into type
                    // ' ' and number -1.
                    for (int i = 0; i < 4; i++)
                        line = streamReader.ReadLine();
                    
                    streamReader.Close();
                    
                    licenseType = line[18];
                
                    // The line must be at least 40 characters long. Five digits cap the number at
                    // 99999, so it always fits the three bytes sent by BroadcastLicense.
                    number = int.Parse(line.Substring(35, 5));
                   
                    return true;
                }
                catch (Exception)
                {
                    licenseType = ' ';
                    number = -1;
                    return false;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void BroadcastLicense(object state)
            {
                try
                {
                    int d, d2;
                    // The number is split into three bytes, high byte first. For example, 70000
                    // gives c = 1 with 4464 left over, then d2 = 17 and d = 112. OnReceive
                    // rebuilds 1*65536 + 17*256 + 112 = 70000.
                    int c = Math.DivRem((int)state, 65536, out d2);

                    d2 = Math.DivRem(d2, 256, out d);

                    // The first three bytes are a fixed header that OnReceive requires before it
                    // reads a number.
                    byte[] message = new byte[] { 0x11, 0xE0, 0x2E, Convert.ToByte(c), Convert.ToByte(d2), Convert.ToByte(d) };
                    IPEndPoint ep = new IPEndPoint(IPAddress.Broadcast, 13355);
                    UdpClient client = new UdpClient();
                    client.Send(message, message.Length, ep);
                }
                catch (Exception)
                {
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private bool IsLocalAddress(IPAddress address)
            {
                try
                {
                    foreach (IPAddress local in Dns.GetHostEntry(Environment.MachineName).AddressList)
                    {
                        if (local.Equals(address))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch
                {
                    // When the host lookup fails, every sender counts as local, so no warning can
                    // be raised.
                    return true;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void OnReceive(IAsyncResult result)
            {
                try
                {
                    UdpState udpState = (UdpState)result.AsyncState;
                    Byte[] message = udpState.udp.EndReceive(result, ref udpState.ep);
                    // This machine also receives its own broadcasts, so packets from local
                    // addresses are ignored. Only six-byte packets with the header are checked.
                    if (!IsLocalAddress(udpState.ep.Address) && message.Length == 6 && message[0] == 0x11 && message[1] == 0xE0 && message[2] == 0x2E)
                    {
                        int val = message[3] * 65536 + message[4] * 256 + message[5];
                        udpState.checker(val);
                    }
                    // Each packet re-arms the receive. Any exception, including the socket being
                    // closed by StopListening, ends the loop and clears receiveResult.
                    receiveResult = udpState.udp.BeginReceive(new AsyncCallback(OnReceive), udpState);
                }
                catch (Exception)
                {
                    receiveResult = null;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void CheckLicense(int number)
            {
                // Received values are never negative, so a licenseNumber of -1 never matches.
                if (number == licenseNumber)
                {
                    String sCaption, sMessage;
                    sCaption = "Too many CyriTia copies";
                    sMessage = "CyriTia control running under the same developer license has been discovered on another computer. This violates CyriTia license agreement so please remove redundant CyriTia installations or purchase additional licenses. Thank you for your choice.";
                    // This runs on the thread that completed the receive, not on the UI thread.
                    CyriTiaDialog.ShowDlg(sCaption, sMessage, 10);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void StartBroadcast(int number)
            {
                try
                {
                    if (broadcastTimer == null)
                    {
                        // The first broadcast goes out at once, then every 150000 ms (2.5
                        // minutes). Broadcasting does not depend on StartListening having bound
                        // the port.
                        broadcastTimer = new System.Threading.Timer(new TimerCallback(BroadcastLicense), number, 0, 150000);
                    }
                }
                catch (Exception)
                {
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void StopBroadcast()
            {
                try
                {
                    if (broadcastTimer != null)
                        broadcastTimer.Dispose();
                    broadcastTimer = null;
                }
                catch (Exception)
                {
                }
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override License GetLicense (LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (context == null)
                return null;

            // A run-time licence is built with a null path, so it reads no file and opens no
            // sockets.
            if (context.UsageMode == LicenseUsageMode.Runtime)
                return new DeveloperLicense (null);

            ITypeResolutionService tls =
          (ITypeResolutionService)context.GetService(typeof (ITypeResolutionService));
           
            if (tls == null)
               return new DeveloperLicense (null); // just in case it's being run in standalone mode

            string path = tls.GetPathOfAssembly (type.Assembly.GetName ());
            if (path == null)
                path = type.Module.FullyQualifiedName;

            // The licence file sits beside the assembly and is named after the type, e.g. Ns.Grid
            // becomes Ns.Grid.lic.
            string licenseFilePath = Path.Combine(Path.GetDirectoryName (path), type.FullName + ".lic");

            int ret;
            SydeMexLicenseProvider.Validate (licenseFilePath, out ret);

            // Only ret == 1 is accepted. Returning null makes LicenseManager.Validate throw a
            // LicenseException.
            if (ret != 1)
                return null;
            else
                return new DeveloperLicense (licenseFilePath);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static License GetLicense (Type type, object AObject)
        {
            License lic = null;
            // At run time no validation is done and null is returned. At design time a licence
            // failure is shown to the user and also yields null.
            if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                try
                {
                    lic = LicenseManager.Validate(type, AObject);
                }

                catch (Exception ex)
                {
                    ExceptionHandlerForm.ShowException(ex);
                }
            }
            return lic;
        }

    }
}
