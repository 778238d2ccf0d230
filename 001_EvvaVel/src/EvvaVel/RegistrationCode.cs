/*
 * Decides at startup whether the running application may go on, either licensed or in demo mode,
 * and also derives customer registration codes. PerformSecurityCheck branches on
 * DataGlobals.ThisApp. It warns when the user lacks Administrator rights, initializes the matching
 * engine, and scans for an adapter MAC address into shared static fields. When no MAC is found it
 * offers demo mode or exits; otherwise it calls CheckForRegistrationCode, which tries a
 * RegistrationCode.txt beside the executable before showing an app-specific registration dialog.
 * The outcome travels back in MyEncryption.Authorizor.Value, and PerformSecurityCheck returns true
 * only through CompleteSecurityCheck. ComputeCustomerRegistrationCode stands apart and turns a
 * product ID plus serial number into a hyphenated hex code.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using CalvaTro;
using OtherForms;

using System.Diagnostics;
using IfxEagleCOMLib;
using IfxSleuthCOMLib;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;


namespace EvvaVel
{
    /// <summary>
    /// Derives from Component so it can be placed in a designer container. Nearly all of its state
    /// is static, so every instance reads and writes the same MAC, service, device and
    /// authorization values.
    /// </summary>
    public class RegistrationCode : Component
    {
        /// <summary>
        /// Designer-created container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Static result of the most recent MAC scan in PerformSecurityCheck. For apps whose scan
        /// switch has no case, this keeps whatever value an earlier call left, which is false on
        /// the first call.
        /// </summary>
        static bool s_bFoundMacAddr = false;
        /// <summary>
        /// Filled by reference from the EnumInfo_GetMacAddr… scan. It is then passed to
        /// CheckForRegistrationCode, or copied straight into Authorizor.TheMacAddressThatWorked for
        /// the apps that skip registration.
        /// </summary>
        static string s_strMacAddr__PossibleDevice = "";

        /// <summary>
        /// Set only after authorization succeeds and a service name is resolved from the authorized
        /// MAC; it stays empty otherwise.
        /// </summary>
        static string s_strActiveServiceName = "";

        /// <summary>
        /// Filled only on the Eagle-engine success path, from EnumInfo_GetDeviceNameAirHORNDevice.
        /// </summary>
        static string s_strActiveDeviceName = "";
        /// <summary>
        /// Copied from Authorizor.TheMacAddressThatWorked once the service-name lookup succeeds.
        /// </summary>
        static string s_strActiveMACAddress = "";

        /// <summary>
        /// Static wrapper, so the value is shared by every instance and writable from outside. A
        /// write here changes what the next PerformSecurityCheck sees if its scan does not run.
        /// </summary>
        public static bool FoundMacAddr
        {
            get { return s_bFoundMacAddr; }
            set { s_bFoundMacAddr = value; }
        }

        /// <summary>
        /// Shares the same static string the scan writes by reference, so setting it before
        /// PerformSecurityCheck matters only for apps whose scan switch has no case.
        /// </summary>
        public static string MacAddr__PossibleDevice
        {
            get { return s_strMacAddr__PossibleDevice; }
            set { s_strMacAddr__PossibleDevice = value; }
        }

        /// <summary>
        /// Static wrappers over the values the success path of PerformSecurityCheck publishes; they
        /// are read elsewhere after startup.
        /// </summary>
        public static string ActiveServiceName
        {
            get { return s_strActiveServiceName; }
            set { s_strActiveServiceName = value; }
        }

        public static string ActiveDeviceName
        {
            get { return s_strActiveDeviceName; }
            set { s_strActiveDeviceName = value; }
        }
        
        public static string ActiveMACAddress
        {
            get { return s_strActiveMACAddress; }
            set { s_strActiveMACAddress = value; }
        }

        /// <summary>
        /// Snapshot of MyEncryption.Authorizor.Value taken after the authorization stage of
        /// PerformSecurityCheck. It starts as None until that point.
        /// </summary>
        public static MyEncryption.AuthorizationResult Authorizor_Value_MainApplication
        {
            get{ return m_Authorizor_Value_MainApplication; }
            set { m_Authorizor_Value_MainApplication = value; }
        }

        /// <summary>
        /// Parameterless form used when the component is not hosted.
        /// </summary>
        public RegistrationCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds this component to the container first, so the container disposes it along with its
        /// other components.
        /// </summary>
        public RegistrationCode(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Builds a 24-character code of the form XXXX-XXXX-XXXX-XXXX-XXXX from a product ID and
        /// serial number. It cleans the serial, encrypts it with the shared Encryptor pass phrase
        /// and salt, converts the result to hex, and inserts a hyphen after every four characters.
        /// Finally it keeps five groups from the end or the start depending on the product ID. The
        /// hex string must reach 24 characters once hyphenated, or the Substring and Remove calls
        /// throw.
        /// </summary>
        static public string ComputeCustomerRegistrationCode(string strProductID, string strSerialNumber)
        {
            // function uses Encryptor parameters to compute RegistrationCode (after Encryptor is added to Eagle) so customers can use their HomeRF adapter with the PRODUCT

			MyEncryption.Authorizor instance = MyEncryption.Authorizor.Instance;	// needed to be able to get the Authorizor adapter data.
			// Sets the static ProductName as a side effect. Any later code reading
			// Authorizor.ProductName sees the name for this product ID.
			MyEncryption.Authorizor.ProductName = MyEncryption.Authorizor.GetProductNameFromID(strProductID);

			// Any product name shorter than three characters, such as an empty name for an
			// unmapped ID, yields the all-X placeholder instead of a real code.
			if (MyEncryption.Authorizor.ProductName.Length < 3)
			{
				return ("XXXX-XXXX-XXXX-XXXX-XXXX");
			}

            // The Rijndael helper is keyed by the static Encryptor pass phrase and salt, so the
            // same serial always maps to the same code.
            MyEncryption.CRijndael objRijndael = new MyEncryption.CRijndael(MyEncryption.Encryptor.PassPhrase, MyEncryption.Encryptor.SaltValue);

            // Cleaning happens before encryption so that stray characters in the typed serial do
            // not change the cipher text.
            strSerialNumber = objRijndael.RemoveExtraneousCharacters(strSerialNumber);
            // The cipher text is then turned into hex. The hyphen logic below assumes the hex
            // string has no spaces left once the next cleaning step has run.
            string strEncryptedString = objRijndael.EncryptString(strSerialNumber);
            string strEncryptedHexidecimal = objRijndael.AsciiToHexadecimal(strEncryptedString);

            // =======
            // Remove BLANK SPACES, if there are any
            strEncryptedHexidecimal = objRijndael.RemoveExtraneousCharacters(strEncryptedHexidecimal);
            // A copy is grown with hyphens while the unhyphenated length still drives the loop
            // count.
            string strFormattedEncryptedHexidecimal = strEncryptedHexidecimal;

            // Put '-' after each 4 characters

            int nQuaternaryCount = (int) (strEncryptedHexidecimal.Length / 4);
            // The first hyphen goes at index 4. Each later one sits 5 further on, because the
            // string has already gained one hyphen for every earlier group.
            int nHyphenAddTracker = 4;
            // Worked example: 32 hex characters give 8 groups and 7 hyphens, inserted at 4, 9, 14,
            // 19, 24, 29 and 34, so the result is 39 characters long. Fewer than 8 characters
            // gives no loop passes and no hyphens.
            for (int i = 1; i < nQuaternaryCount; i++)
            {
                // Insert -
                strFormattedEncryptedHexidecimal = strFormattedEncryptedHexidecimal.Insert(nHyphenAddTracker, @"-");
                // Skipping 5 rather than 4 accounts for the hyphen just inserted. Without it,
                // later hyphens would land inside groups.
                nHyphenAddTracker += 5;	// '-' gets added, and 4, expecting to see new ones inserted along the way up..
            }


			// Product IDs are compared as strings, so "01" or " 1" fall to the default branch.
			switch (strProductID)
			{
				// For these IDs the last 24 characters are kept. In the 39-character example the
				// substring starts at index 15, which is the start of a group, so the result is
				// five groups and four hyphens.
				case "1": case "2": case "3": case "4": case "5": case "6": case "7": case "8":
				case "9": case "10": case "11": case "12": case "13": case "14":
				case "16":	case "0":
					// Want the last 24 characters
					strFormattedEncryptedHexidecimal = strFormattedEncryptedHexidecimal.Substring(
						(strFormattedEncryptedHexidecimal.Length - 24), 24);
					break;
				// Product "15" keeps the whole hyphenated string, so its code can be longer or
				// shorter than 24 characters.
				case "15":
					break;
				// Unlisted IDs keep the first five groups instead. Remove(24, Length - 24) cuts
				// everything from index 24 on.
				default:
					// Remove all characters AFTER the first 24
					strFormattedEncryptedHexidecimal = strFormattedEncryptedHexidecimal.Remove(24,
						(strFormattedEncryptedHexidecimal.Length - 24));
					break;
			}


			// The caller receives upper or lower case exactly as AsciiToHexadecimal produced it;
			// no case folding is done here.
			return (strFormattedEncryptedHexidecimal);
        }

        /// <summary>
        /// Runs the whole startup gate. It returns true only through CompleteSecurityCheck. Every
        /// exit path that stops the app shows a message or dialog where relevant and, unless
        /// DataGlobals.UsingNamedPipesIPC is set, tells the caller through
        /// Callback_InitializationStatus with SecurityStatus.ExitApplication. frmSplash, when
        /// given, is hidden around the demo-mode dialog; otherwise DataGlobals.CurrentSplashForm is
        /// used.
        /// </summary>
        public bool PerformSecurityCheck(CalvaTro.deltype01 Callback_InitializationStatus, KryptonForm frmSplash)
        {
            // Perform startup security check..

            bool bRequestingDemoMode = false;

            // The outer switch admits only the listed apps; anything else returns false before any
            // check or engine initialization happens.
            switch (DataGlobals.ThisApp)
            {
                // Both branches below jump to the InvisibleWaves label, so these three apps run
                // the shared body the same way whether or not named pipes are in use.
                case WhichAppIsRunning.WifiSleuth:
                case WhichAppIsRunning.AirSleuthLite:
                case WhichAppIsRunning.AirSleuthPro:
                    if (DataGlobals.UsingNamedPipesIPC == true)
                    {
                        goto case WhichAppIsRunning.InvisibleWaves;
                    }
                    goto case WhichAppIsRunning.InvisibleWaves;

                // Every app reaching this point executes the same sequence: demo flag, admin
                // check, engine initialization, adapter enumeration, MAC scan, then authorization.
                case WhichAppIsRunning.WifiCopper:
                case WhichAppIsRunning.AirHornDbx:
                case WhichAppIsRunning.AirHORN:
                case WhichAppIsRunning.WifiEagle:
                case WhichAppIsRunning.IMMITest:
                case WhichAppIsRunning.PacCapTransmitter:
                case WhichAppIsRunning.VeraLink:
                case WhichAppIsRunning.AirHORNCtrlDriver:
                case WhichAppIsRunning.InvisibleWaves:
                case WhichAppIsRunning.PAWS4400:

                    // Decides whether a missing adapter may fall back to demo mode. WifiEagle, the
                    // three Sleuth variants, InvisibleWaves and PAWS4400 may; the others may not.
                    switch (DataGlobals.ThisApp)
                    {
                        case WhichAppIsRunning.AirHORN:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.AirHornDbx:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.WifiCopper:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.WifiEagle:
                            bRequestingDemoMode = true;
                            break;
                        case WhichAppIsRunning.VeraLink:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.AirHORNCtrlDriver:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.IMMITest:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.PacCapTransmitter:
                            bRequestingDemoMode = false;
                            break;
                        case WhichAppIsRunning.AirSleuthPro:
                            bRequestingDemoMode = true;
                            break;
                        case WhichAppIsRunning.WifiSleuth:
                            bRequestingDemoMode = true;
                            break;
                        case WhichAppIsRunning.AirSleuthLite:
                            bRequestingDemoMode = true;
                            break;
                        case WhichAppIsRunning.InvisibleWaves:
                            bRequestingDemoMode = true;
                            break;
                        case WhichAppIsRunning.PAWS4400:
                            bRequestingDemoMode = true;
                            break;
                        // Unreachable for the apps admitted by the outer switch, but it stops any
                        // new enum value added there without a demo decision here.
                        default:
                            bRequestingDemoMode = false;
                            return (false);
                    }

                    // =============================================================
                    // B E G I N   A D M I N I S T R A T O R   C H E C K
                    // =============================================================

                    System.Security.Principal.WindowsIdentity curentUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                    // The principal is built from the current Windows identity, so the role test
                    // reflects the token the process actually runs under.
                    System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(curentUser);
                    // The check only warns. The startup continues after the message whether or not
                    // the user has Administrator rights.
                    if(!principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator))
                    {
						// The splash form is hidden while the warning is up so that the message
						// box is not obscured, then restored and refreshed.
						bool bSplashWasVisibleAlready = false;
						if (DataGlobals.CurrentSplashForm != null) {bSplashWasVisibleAlready = ((Form)DataGlobals.CurrentSplashForm).Visible;}
						if (bSplashWasVisibleAlready) {((Form)DataGlobals.CurrentSplashForm).Visible = false;}
						// Modal, so the startup pauses here until the user dismisses it.
						KryptonMessageBox.Show("The application is not currently running with Administrative rights.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// The splash is shown again only if it was visible before, so a hidden
						// splash stays hidden.
						if (bSplashWasVisibleAlready) {((Form)DataGlobals.CurrentSplashForm).Visible = true;((Form)DataGlobals.CurrentSplashForm).Refresh();}
                    }

                    // =============================================================
                    // E N D   A D M I N I S T R A T O R   C H E C K
                    // =============================================================

                    // This section forces the load of the appropriate native DLL, depending on which process is running.
                    switch (DataGlobals.ThisApp)
                    {
                        // IMMITest and PacCapTransmitter use the Eagle engine. Each initializes it
                        // and then jumps to the shared no-op case to leave the switch.
                        case WhichAppIsRunning.IMMITest:
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            goto case WhichAppIsRunning.WifiSleuth;

                        case WhichAppIsRunning.PacCapTransmitter:
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            goto case WhichAppIsRunning.WifiSleuth;

                        // Over named pipes, initialization goes through IpcSleuth instead of the
                        // in-process Sleuth engine. The same split is repeated for demo mode, MAC
                        // verification and registration-code pushes later on.
                        case WhichAppIsRunning.AirSleuthPro:
                        case WhichAppIsRunning.AirSleuthLite:
                            if (DataGlobals.UsingNamedPipesIPC == false)
                            {
                                IfxSleuthEngine.ThisInstance.ExecInitializer();
                            } else
                            {
                                IpcSleuth.Initializer();
                            }
                            goto case WhichAppIsRunning.WifiSleuth;

                        // InvisibleWaves always uses the in-process Sleuth engine; it does not
                        // check the named-pipe flag.
                        case WhichAppIsRunning.InvisibleWaves:
                            IfxSleuthEngine.ThisInstance.ExecInitializer();
                            goto case WhichAppIsRunning.WifiSleuth;

                        case WhichAppIsRunning.WifiEagle:
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            goto case WhichAppIsRunning.WifiSleuth;

                        // Apps listed here, including WifiSleuth itself, initialize nothing in
                        // this step.
                        case WhichAppIsRunning.WifiSleuth:		// do nothing
                        case WhichAppIsRunning.AirHORN:
                        case WhichAppIsRunning.WifiCopper:
                        case WhichAppIsRunning.AirHornDbx:
                        case WhichAppIsRunning.VeraLink:
                        case WhichAppIsRunning.AirHORNCtrlDriver:
                        case WhichAppIsRunning.PAWS4400:
                            break;
                        // Any app missing from this list fails the check here even though it
                        // passed the outer switch.
                        default:
                            return (false);
                    }

                    // ~~~~~~~~~~~~~~~~~
                    // Perform the Enum
                    switch (DataGlobals.ThisApp)
                    {
                        // The enumeration dump runs before the MAC scan for every app except
                        // InvisibleWaves and PAWS4400.
                        case WhichAppIsRunning.WifiCopper:
                        case WhichAppIsRunning.AirHornDbx:
                        case WhichAppIsRunning.WifiSleuth:
                        case WhichAppIsRunning.AirSleuthLite:
                        case WhichAppIsRunning.AirSleuthPro:
                        case WhichAppIsRunning.AirHORN:
                        case WhichAppIsRunning.WifiEagle:
                        case WhichAppIsRunning.IMMITest:
                        case WhichAppIsRunning.PacCapTransmitter:
                        case WhichAppIsRunning.VeraLink:
                        case WhichAppIsRunning.AirHORNCtrlDriver:
                            IfxW32N55.ThisInstance.EnumInfo_Dump();
                            break;
                    }

                    //  Scan for a MAC Address as a QUIET TEST

                    // Scans for Eagle Wifi Adapter
                    // Scans for IMMI Wifi Adapter
                    switch (DataGlobals.ThisApp)
                    {
                        // Each group uses a different adapter-specific scan. Each scan returns
                        // whether a MAC was found and writes the address into the shared static
                        // field by reference.
                        case WhichAppIsRunning.AirHORN:
                        case WhichAppIsRunning.WifiEagle:
                        case WhichAppIsRunning.WifiCopper:
                        case WhichAppIsRunning.AirHornDbx:
                        case WhichAppIsRunning.PacCapTransmitter:
                        case WhichAppIsRunning.VeraLink:
                        case WhichAppIsRunning.AirHORNCtrlDriver:
                            s_bFoundMacAddr = IfxW32N55.ThisInstance.EnumInfo_GetMacAddrZydasDevice(ref s_strMacAddr__PossibleDevice);
                            break;

                        // IMMITest uses the generic 802.11 scan instead of the adapter-specific
                        // one.
                        case WhichAppIsRunning.IMMITest:
                            s_bFoundMacAddr = IfxW32N55.ThisInstance.EnumInfo_GetMacAddr80211Device(ref s_strMacAddr__PossibleDevice);
                            break;

                        // InvisibleWaves and PAWS4400 have no case here, so they skip the scan and
                        // continue with the current value of s_bFoundMacAddr.
                        case WhichAppIsRunning.AirSleuthLite:
                        case WhichAppIsRunning.WifiSleuth:
                        case WhichAppIsRunning.AirSleuthPro:
                            s_bFoundMacAddr = IfxW32N55.ThisInstance.EnumInfo_GetMacAddrHomeRFDevice(ref s_strMacAddr__PossibleDevice);
                            break;
                    }
                    // If no mac address found, offer DemoMode

                    if (s_bFoundMacAddr == false)
                    {
                        // When demo mode is allowed, a missing adapter always ends this call
                        // inside the branch: either the demo path continues through
                        // CompleteSecurityCheck or the app exits.
                        if (bRequestingDemoMode == true)
                        {
                            // The dialog is created before the splash is hidden, so the hide and
                            // show steps wrap only ShowDialog.
                            frmDemoMode frm = new frmDemoMode();

							// The frmSplash argument takes priority; the global splash is touched
							// only when no form is passed in.
							if (frmSplash != null)
							{
								frmSplash.Visible = false;
							}
							else if (DataGlobals.CurrentSplashForm != null)
							{
								((Form)DataGlobals.CurrentSplashForm).Visible = false;
							}

							frm.ShowDialog();

							// Refresh repaints the splash at once, since the modal dialog has just
							// closed over it.
							if (frmSplash != null)
							{
								frmSplash.Visible = true;
								frmSplash.Refresh();
							}
							else if (DataGlobals.CurrentSplashForm != null)
							{
								((Form)DataGlobals.CurrentSplashForm).Visible = true;
								((Form)DataGlobals.CurrentSplashForm).Refresh();
							}

                            // Only DialogResult.Yes chooses demo mode; any other result, including
                            // closing the window, is treated as No.
                            DialogResult result = frm.DialogResult;

                            // Demo mode is recorded in three places: Authorizor.Value,
                            // ScannerControl.UserWishesToUseDemoMode and the engine's own demo
                            // switch. CompleteSecurityCheck reads the second to skip product
                            // mapping.
                            if (result == DialogResult.Yes)
                            {
                                // Yes -- the user wants to USE DEMO MODE
                                MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.RunDemoMode;

                                // Because this flag is set, CompleteSecurityCheck will not require
                                // a product ID and will report ContinueTheApplication.
                                CalvaTro.ScannerControl.UserWishesToUseDemoMode = true;

                                // tell Engine we are rockin'
                                switch (DataGlobals.ThisApp)
                                {
                                    // These apps have no engine demo switch to set and go straight
                                    // on.
                                    case WhichAppIsRunning.InvisibleWaves:
                                    case WhichAppIsRunning.PAWS4400:
                                        break;

                                    case WhichAppIsRunning.WifiEagle:
                                        IfxEagleEngine.EnableDemoMode(1);
                                        break;

                                    case WhichAppIsRunning.AirSleuthLite:
                                    case WhichAppIsRunning.WifiSleuth:
                                    case WhichAppIsRunning.AirSleuthPro:
                                        if (DataGlobals.UsingNamedPipesIPC == false)
                                        {
                                            IfxSleuthEngine.EnableDemoMode(1);
                                        } else
                                        {
                                            IpcSleuth.EnableDemoMode(1);
                                        }
                                        break;

                                    // No app that can reach this branch lands here, since every
                                    // demo-enabled app has a case above.
                                    default:
                                        return (false);
                                }

                                // Authorization is skipped entirely in this branch; no
                                // registration code is looked for.
                                return CompleteSecurityCheck(Callback_InitializationStatus);
                            }
                            else
                            {
                                // No
                                if (DataGlobals.UsingNamedPipesIPC == false)
                                {
                                    // In named-pipe mode the callback is not invoked, and the
                                    // false return is the only signal.
                                    Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                                }
                                return (false);
                            }
                        }
                    }

                    // Only apps that may not use demo mode can arrive here without a MAC, because
                    // the demo branch above always returns.
                    if ((s_bFoundMacAddr == false) && (bRequestingDemoMode == false))
                    {
                        switch (DataGlobals.ThisApp)
                        {
                            // These continue without an adapter. CompleteSecurityCheck then
                            // depends on whatever TheProductIdThatWorked already holds.
                            case WhichAppIsRunning.IMMITest:
                            case WhichAppIsRunning.AirSleuthLite:
                            case WhichAppIsRunning.WifiSleuth:
                            case WhichAppIsRunning.AirSleuthPro:
                            case WhichAppIsRunning.InvisibleWaves:
                            case WhichAppIsRunning.PacCapTransmitter:
                            case WhichAppIsRunning.PAWS4400:
                            case WhichAppIsRunning.WifiEagle:
                                return CompleteSecurityCheck(Callback_InitializationStatus);

                            // These show the no-device dialog and then stop, whatever the user
                            // clicks.
                            case WhichAppIsRunning.WifiCopper:
                            case WhichAppIsRunning.AirHornDbx:
                            case WhichAppIsRunning.AirHORN:
                                {
                                    frmNoWirelessDevice objForm = new frmNoWirelessDevice();
                                    objForm.ShowDialog();

                                    if (DataGlobals.UsingNamedPipesIPC == false)
                                    {
                                        Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                                    }
                                    return (false);
                                }

                            // Same as the group above, but with the frmNoWirelessDevice3 variant
                            // of the dialog.
                            case WhichAppIsRunning.VeraLink:
                            case WhichAppIsRunning.AirHORNCtrlDriver:
                                {
                                    frmNoWirelessDevice3 objForm = new frmNoWirelessDevice3();
                                    objForm.ShowDialog();

                                    if (DataGlobals.UsingNamedPipesIPC == false)
                                    {
                                        Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                                    }
                                    return (false);
                                }

                            // Any app not listed ends the check with false.
                            default:
                                return (false);
                        }
                    }


                    // Even if we're requesting a demo mode, still request authentication
                    // because we might find an authentication

                    // This holds the result of verifying the Physical Mac Address..
                    bool bPhysicalMacAddressDoesNotMatch = false;

                    // Decides how authorization is obtained. Some apps must pass registration,
                    // while VeraLink, AirHORNCtrlDriver, PacCapTransmitter and IMMITest are marked
                    // successful with the scanned MAC.
                    switch (DataGlobals.ThisApp)
                    {
                        case WhichAppIsRunning.WifiCopper:	// Verify all adapters
                        case WhichAppIsRunning.AirHornDbx:	// Verify all adapters
                        case WhichAppIsRunning.AirHORN:	// Verify all adapters
						case WhichAppIsRunning.WifiEagle:	// Verify all adapters
                        case WhichAppIsRunning.InvisibleWaves:	// Verify all adapters
                        case WhichAppIsRunning.PAWS4400:	// Verify all adapters
                        case WhichAppIsRunning.AirSleuthLite:
                        case WhichAppIsRunning.WifiSleuth:
                        case WhichAppIsRunning.AirSleuthPro:
                            // Resetting to Failed first means a stale Success from an earlier call
                            // cannot leak through if CheckForRegistrationCode returns without
                            // setting a result.
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                            // Its return value is ignored. The outcome is read afterwards from
                            // Authorizor.Value.
                            CheckForRegistrationCode(s_strMacAddr__PossibleDevice, Callback_InitializationStatus);
                            break;

                        // Both apps record the VeraLink product ID, so CompleteSecurityCheck sets
                        // TheRunningApp to VeraLink even for AirHORNCtrlDriver.
                        case WhichAppIsRunning.VeraLink:
                        case WhichAppIsRunning.AirHORNCtrlDriver:
                            // No registration code is consulted for these apps; success is tied
                            // only to the MAC found by the scan.
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Success;
                            MyEncryption.Authorizor.TheMacAddressThatWorked = s_strMacAddr__PossibleDevice;
                            MyEncryption.Authorizor.TheProductIdThatWorked = MyEncryption.AuthorizorProductID.VeraLink;

                            break;

                        // Same direct success as above, recorded under the PacCapTransmitter
                        // product ID.
                        case WhichAppIsRunning.PacCapTransmitter:
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Success;
                            MyEncryption.Authorizor.TheMacAddressThatWorked = s_strMacAddr__PossibleDevice;
                            MyEncryption.Authorizor.TheProductIdThatWorked = MyEncryption.AuthorizorProductID.PacCapTransmitter;

                            break;

                        // Same direct success, recorded under the IMMITest product ID.
                        case WhichAppIsRunning.IMMITest:
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Success;
                            MyEncryption.Authorizor.TheMacAddressThatWorked = s_strMacAddr__PossibleDevice;
                            MyEncryption.Authorizor.TheProductIdThatWorked = MyEncryption.AuthorizorProductID.IMMITest;

                            break;

                        default:
                            return (false);
                    }	// End of Switch



                    // The snapshot goes into the static property so other code can read the
                    // startup result later without touching Authorizor.
                    Authorizor_Value_MainApplication = MyEncryption.Authorizor.Value;
                    switch (Authorizor_Value_MainApplication)
                    {
                        // On success the authorized MAC is checked against the physical adapter,
                        // resolved to a service name, and published to the engines and
                        // ToggleWZCService.
                        case MyEncryption.AuthorizationResult.Success:
                            // Verfify authorization is the same MAC Address as Eagle Initialization
                            // MAC Address
                            switch (DataGlobals.ThisApp)
                            {
                                case WhichAppIsRunning.WifiCopper:
                                case WhichAppIsRunning.AirHornDbx:
                                case WhichAppIsRunning.AirHORN:
                                case WhichAppIsRunning.WifiEagle:
                                case WhichAppIsRunning.IMMITest:
                                case WhichAppIsRunning.PacCapTransmitter:
                                case WhichAppIsRunning.VeraLink:			// This for the NON Display AirHorn
                                // All Eagle-engine apps verify the MAC through IfxEagleEngine,
                                // whose result goes straight into the flag below.
                                case WhichAppIsRunning.AirHORNCtrlDriver:	// This for the NON Display AirHorn
                                    // Eagle_VerifyPhysicalMacAddress
                                    bPhysicalMacAddressDoesNotMatch = IfxEagleEngine.ThisInstance.
                                        VerifyPhysicalMacAddress(MyEncryption.Authorizor.TheMacAddressThatWorked.ToString());
                                    // The jump shares the flag test and the service-name logic
                                    // with InvisibleWaves and PAWS4400.
                                    goto case WhichAppIsRunning.InvisibleWaves;

                                case WhichAppIsRunning.AirSleuthLite:
                                case WhichAppIsRunning.WifiSleuth:
                                case WhichAppIsRunning.AirSleuthPro:
                                    // The IPC variant returns a number instead of a bool: 0 maps
                                    // to false and any other value maps to true, so the flag means
                                    // the same thing on both paths.
                                    if (DataGlobals.UsingNamedPipesIPC == false)
                                    {
                                        bPhysicalMacAddressDoesNotMatch = IfxSleuthEngine.ThisInstance.
                                            VerifyPhysicalMacAddress(MyEncryption.Authorizor.TheMacAddressThatWorked.ToString());
                                    } else
                                    {
                                        if (IpcSleuth.VerifyPhysicalMacAddress(MyEncryption.Authorizor.TheMacAddressThatWorked.ToString()) == 0)
                                        {
                                            bPhysicalMacAddressDoesNotMatch = false;
                                        } else
                                        {
                                            bPhysicalMacAddressDoesNotMatch = true;
                                        }
                                    }
                                    goto case WhichAppIsRunning.InvisibleWaves;

                                // For these two apps the flag keeps its initial false when entered
                                // directly, since no verification call ran.
                                case WhichAppIsRunning.InvisibleWaves:
                                case WhichAppIsRunning.PAWS4400:
                                    // The app continues only when the flag is true. A false flag
                                    // shows frmVerifyMacAddress with the authorized MAC and then
                                    // stops.
                                    if (bPhysicalMacAddressDoesNotMatch == false)
                                    {
                                        frmVerifyMacAddress objFrm = new frmVerifyMacAddress(
                                            MyEncryption.Authorizor.TheMacAddressThatWorked.ToString()
                                            );
                                        objFrm.ShowDialog();

                                        // After the dialog closes, the app exits; the dialog's
                                        // result is not read.
                                        if (DataGlobals.UsingNamedPipesIPC == false)
                                        {
                                            Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                                        }
                                        return (false);
                                    }

                                    // Only on success
                                    // Get Service Name
                                    {
                                        // The service name is resolved from the authorized MAC
                                        // rather than from the scanned one, though on the
                                        // direct-success paths the two are the same value.
                                        string strServiceName = "";
                                        bool bGetServiceNameResult =
                                            IfxW32N55.GetServiceNameFromMacAddress(
                                                MyEncryption.Authorizor.TheMacAddressThatWorked, ref strServiceName);

                                        // With no service name the adapter cannot be bound, so the
                                        // app stops with a message naming the MAC.
                                        if (bGetServiceNameResult == false)
                                        {
                                            string strLocalMessage = "Could not retrieve a valid ServiceName for this MAC address: " + MyEncryption.Authorizor.TheMacAddressThatWorked.ToString();
                                            KryptonMessageBox.Show(strLocalMessage + "\nThe application will now exit...", "Invalid ServiceName", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                                            if (DataGlobals.UsingNamedPipesIPC == false)
                                            {
                                                Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                                            }
                                            return (false);
                                        }
                                        else
                                        {
                                            // These two statics are set before the per-app switch,
                                            // so they are filled even if that switch later returns
                                            // false.
                                            ActiveServiceName = strServiceName;
                                            ActiveMACAddress = MyEncryption.Authorizor.TheMacAddressThatWorked;

                                            // Use the following functions to obtain device name from service name
                                            string strDeviceName = "";

                                            switch (DataGlobals.ThisApp)
                                            {
                                                // These apps need no device name or engine binding.
                                                case WhichAppIsRunning.InvisibleWaves:
                                                case WhichAppIsRunning.PAWS4400:
                                                    break;

                                                case WhichAppIsRunning.WifiCopper:
                                                case WhichAppIsRunning.AirHornDbx:
                                                case WhichAppIsRunning.AirHORN:
                                                case WhichAppIsRunning.WifiEagle:
                                                case WhichAppIsRunning.IMMITest:
                                                case WhichAppIsRunning.PacCapTransmitter:
                                                case WhichAppIsRunning.VeraLink:			// This for the NON Display AirHorn
                                                case WhichAppIsRunning.AirHORNCtrlDriver:	// This for the NON Display AirHorn
                                                    // Looks up the device name by MAC; the inline
                                                    // comment warns against passing a serial number
                                                    // instead.
                                                    IfxW32N55.ThisInstance.EnumInfo_GetDeviceNameAirHORNDevice(
                                                        ActiveMACAddress,	// This is a MAC Address, not a Serial Number.
                                                        ref strDeviceName);

                                                    ActiveDeviceName = strDeviceName;

                                                    // Binds the Eagle engine to the resolved service so
                                                    // that later engine calls act on that adapter.
                                                    IfxEagleEngine.SetActiveServiceName(strServiceName);

                                                    // ToggleWZCService receives its own copies of the
                                                    // active names and MAC. Each assignment is logged
                                                    // through DebugLogger.
                                                    ToggleWZCService.ActiveDeviceName = ActiveDeviceName;
                                                    DebugLogger.WriteToLogEx
                                                        (ThisAssembly.ModuleName, "PerformSecurityCheck: ActiveDeviceName = " + ToggleWZCService.ActiveDeviceName.ToString());

                                                    // The connection name is looked up from the MAC
                                                    // first. An empty result, length 0, falls back to a
                                                    // lookup by service name.
                                                    ToggleWZCService.ActiveConnectionName = ToggleWZCService.ConvertMacAddressToConnectionName(ActiveMACAddress);
                                                    if (ToggleWZCService.ActiveConnectionName.Length < 1)
                                                    {
                                                        ToggleWZCService.ActiveConnectionName = ToggleWZCService.ConvertServiceNameToConnectionName(ActiveServiceName);
                                                    }
                                                    DebugLogger.WriteToLogEx
                                                        (ThisAssembly.ModuleName, "PerformSecurityCheck: ActiveConnectionName = " + ToggleWZCService.ActiveConnectionName.ToString());

                                                    ToggleWZCService.ActiveMacAddress = ActiveMACAddress;
                                                    DebugLogger.WriteToLogEx
                                                        (ThisAssembly.ModuleName, "PerformSecurityCheck: ActiveMacAddress = " + ToggleWZCService.ActiveMacAddress.ToString());

                                                    ToggleWZCService.ActiveServiceName = ActiveServiceName;
                                                    DebugLogger.WriteToLogEx
                                                        (ThisAssembly.ModuleName, "PerformSecurityCheck: ActiveServiceName = " + ToggleWZCService.ActiveServiceName.ToString());

                                                    break;

                                                // Sleuth apps only bind the service name, through
                                                // the engine or IPC, and skip the device name and
                                                // ToggleWZCService steps.
                                                case WhichAppIsRunning.AirSleuthLite:
                                                case WhichAppIsRunning.WifiSleuth:
                                                case WhichAppIsRunning.AirSleuthPro:
                                                    if (DataGlobals.UsingNamedPipesIPC == false)
                                                    {
                                                        IfxSleuthEngine.SetActiveServiceName(strServiceName);
                                                    } else
                                                    {
                                                        IpcSleuth.SetActiveServiceName(strServiceName);
                                                    }
                                                    break;

                                                // Unreachable for apps already filtered above, but
                                                // it returns false rather than continuing with an
                                                // unbound adapter.
                                                default:
                                                    return (false);
                                            }

                                        }
						            }
                                    break;

                                default:
                                    return (false);
                            }
                            break;

                        // A failed registration shows its message and always stops. Apps that
                        // returned early from CheckForRegistrationCode still carry Failed here
                        // from the reset before the call.
                        case MyEncryption.AuthorizationResult.Failed:
                            KryptonMessageBox.Show ("Invalid Registration Code -- the application will now exit...",
                                "Invalid Registration Code", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                            if (DataGlobals.UsingNamedPipesIPC == false)
                            {
                                Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                            }
                            return (false);

                        // ExitApplication stops silently; the message, if any, came from the code
                        // that set the value.
                        case MyEncryption.AuthorizationResult.ExitApplication:
                            if (DataGlobals.UsingNamedPipesIPC == false)
                            {
                                Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                            }
                            return (false);

                        // Demo mode chosen during registration is applied the same way as in the
                        // no-adapter branch, then the check continues.
                        case MyEncryption.AuthorizationResult.RunDemoMode:
                            CalvaTro.ScannerControl.UserWishesToUseDemoMode = true;

                            switch (DataGlobals.ThisApp)
                            {
                                case WhichAppIsRunning.InvisibleWaves:
                                case WhichAppIsRunning.PAWS4400:
                                    break;

                                case WhichAppIsRunning.WifiEagle:
                                    IfxEagleEngine.EnableDemoMode(1);
                                    break;

                                case WhichAppIsRunning.WifiSleuth:
                                case WhichAppIsRunning.AirSleuthLite:
                                case WhichAppIsRunning.AirSleuthPro:
                                    if (DataGlobals.UsingNamedPipesIPC == false)
                                    {
                                        IfxSleuthEngine.EnableDemoMode(1);
                                    } else
                                    {
                                        IpcSleuth.EnableDemoMode(1);
                                    }
                                    break;

                                default:
                                    return (false);
                            }
                            break;

                        // None falls through to CompleteSecurityCheck without extra work.
                        case MyEncryption.AuthorizationResult.None:
                            break;

                        // An unrecognized result shows a message but still continues to
                        // CompleteSecurityCheck.
                        default:
                            KryptonMessageBox.Show ("Internal Error");
                            break;
                    }			// End of switch.

                    // Every path that survives the result switch finishes here, which is the only
                    // way this method can return true.
                    return CompleteSecurityCheck(Callback_InitializationStatus);

                default:
                    return (false);
            }	// End of switch
        }

        /// <summary>
        /// Finishes the gate by mapping the authorized product ID onto Authorizor.TheRunningApp,
        /// then reporting ContinueTheApplication. In demo mode the mapping is skipped, so any
        /// product ID is accepted.
        /// </summary>
        private bool CompleteSecurityCheck(CalvaTro.deltype01 Callback_InitializationStatus)
        {
            // If in demo mode, do not do this..
            if (CalvaTro.ScannerControl.UserWishesToUseDemoMode == false)
            {
                // Maps each known product ID to the app enum value of the same name. For example,
                // AuthorizorProductID.AirHorn becomes WhichAppIsRunning.AirHORN.
                switch (MyEncryption.Authorizor.TheProductIdThatWorked)
                {
                    case MyEncryption.AuthorizorProductID.AirHorn:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.AirHORN;
                        break;

                    case MyEncryption.AuthorizorProductID.AirHornDbx:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.AirHornDbx;
                        break;

                    case MyEncryption.AuthorizorProductID.WifiCopper:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.WifiCopper;
                        break;

                    case MyEncryption.AuthorizorProductID.WifiEagle:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.WifiEagle;
                        break;

                    case MyEncryption.AuthorizorProductID.VeraLink:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.VeraLink;
                        break;

                    case MyEncryption.AuthorizorProductID.IMMITest:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.IMMITest;
                        break;

                    case MyEncryption.AuthorizorProductID.PacCapTransmitter:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.PacCapTransmitter;
                        break;

                    case MyEncryption.AuthorizorProductID.AirSleuthPro:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.AirSleuthPro;
                        break;

                    case MyEncryption.AuthorizorProductID.AirSleuthLite:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.AirSleuthLite;
                        break;

                    case MyEncryption.AuthorizorProductID.WifiSleuth:
                        MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.WifiSleuth;
                        break;

                    // An unmapped product ID, including one never set, is treated as an invalid
                    // registration and stops the app.
                    default:
                        KryptonMessageBox.Show("Invalid Registration Code -- the application will now exit...",
                            "Invalid Registration Code", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        if (DataGlobals.UsingNamedPipesIPC == false)
                        {
                            Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                        }
                        return (false);
                }
            }

            // In named-pipe mode the callback is skipped, and the true return alone tells the
            // caller to continue.
            if (DataGlobals.UsingNamedPipesIPC == false)
            {
                Callback_InitializationStatus((int)SecurityStatus.ContinueTheApplication);
            }

            return (true);
        }


        // ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ CheckForRegistrationCode

        static ArrayList s_astrListOfSerialNumbers = null;
        /// <summary>
        /// Created lazily in CheckForRegistrationCode, like the serial-number list above, and
        /// shared statically across instances.
        /// </summary>
        static System.Collections.ArrayList s_aaxxListOfMacAddresses = null;
        /// <summary>
        /// Backing store for Authorizor_Value_MainApplication, initialised to None until the first
        /// snapshot is taken.
        /// </summary>
        static MyEncryption.AuthorizationResult m_Authorizor_Value_MainApplication = MyEncryption.AuthorizationResult.None;

        /// <summary>
        /// Tries to authorize the running app from a saved RegistrationCode.txt, then from an
        /// app-specific dialog, recording the outcome in MyEncryption.Authorizor.Value. The adapter
        /// MACs found by the 1st and 2nd Gen scans act as the serial numbers to test. On success
        /// through the dialog the code file is rewritten and pushed to the engine. The return value
        /// is true for success or when the no-device dialog handled the case, and false otherwise.
        /// </summary>
        public bool CheckForRegistrationCode(string strMacAddr_PossibleDevice, CalvaTro.deltype01 Callback_InitializationStatus)
        {
            string strLocalError = "";

            // The list is created once and never cleared afterwards. Each call appends the newly
            // scanned adapters, so repeated calls build up entries.
            if (s_astrListOfSerialNumbers == null)
            {
                s_astrListOfSerialNumbers = new ArrayList();
                s_astrListOfSerialNumbers.Clear();
            }

            if (s_aaxxListOfMacAddresses == null)
            {
                s_aaxxListOfMacAddresses = new System.Collections.ArrayList();
                s_aaxxListOfMacAddresses.Clear();
            }

            // Failed is the starting assumption. Only a matching file entry, the no-device dialog
            // or the registration dialog can change it.
            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;


            // Scan for 1st Gen Serial Numbers
            ArrayList objArrayList2 = new ArrayList();

            // A fresh local list collects the adapter records for this call only.
            objArrayList2.Clear();
            // The return value is the number of adapters found. Anything below 1 counts as none
            // and triggers the 2nd Gen scan.
            int nFirstGenSerialNumberCount = IfxW32N55.EnumTest_QUANERA
                (objArrayList2,	// ArrayList objArrayList
                    ref strLocalError);
            // The list is cleared before the second scan so that partial first-scan results do not
            // mix in.
            if (nFirstGenSerialNumberCount < 1)
            {
                // Try 2nd Gen Scan for Adapter
                objArrayList2.Clear();
                // Same contract as the first scan, with the count reused in the same variable.
                nFirstGenSerialNumberCount = IfxW32N55.EnumTest_WELTAVIO
                    (objArrayList2,	// ArrayList objArrayList
                        ref strLocalError);
                // With no adapter from either scan, the user chooses between demo mode and exit.
                if (nFirstGenSerialNumberCount < 1)
                {
                    frmNoWirelessDevice objForm = new frmNoWirelessDevice();
                    DialogResult eMetaForm = objForm.ShowDialog();
                    // Only OK selects demo mode; any other result requests exit.
                    if (eMetaForm == DialogResult.OK)
                    {
                        MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.RunDemoMode;
                    }
                    else
                    {
                        // Here the exit callback is invoked even in named-pipe mode, unlike the
                        // exit paths in PerformSecurityCheck.
                        Callback_InitializationStatus((int)SecurityStatus.ExitApplication);
                    }
                    // Returns true in both cases; the caller reads the actual outcome from
                    // Authorizor.Value.
                    return (true);
                }
            }
            else if (DataGlobals.DebugLogFile == true)
            {
                // With debug logging on, the 2nd Gen scan is run as well.
                IfxW32N55.EnumTest_WELTAVIO
                    (objArrayList2,	// ArrayList objArrayList
                        ref strLocalError);
            }

            // Copy the verified Serial Numbers to the list
            foreach (MyAdapterInfo data in objArrayList2)
            {
                // Each adapter's CurrentMacAddress becomes a serial number, so registration codes
                // are tied to adapter MACs.
                s_astrListOfSerialNumbers.Add(data.CurrentMacAddress);
            }
            // The same serials are appended to the Authorizor's own list, which also accumulates
            // across calls.
            MyEncryption.Authorizor.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);


            // ==========================================
            // Look for a registration File

            // If a file exists with the Registration Codes, get them
            try
            {
                // The file is looked for in the executable's folder, and its whole text is treated
                // as one registration code.
                string strRegistrationCode = "";

                string strPathPlusFileName = Path.GetDirectoryName
                    (Application.ExecutablePath);
                strPathPlusFileName += "\\RegistrationCode.txt";

                // With no file, the method skips straight to the registration dialog.
                if (File.Exists(strPathPlusFileName))
                {
                    strRegistrationCode = File.ReadAllText(strPathPlusFileName);

                    // Each serial is tried in turn, and the first one that authorizes for the
                    // right product ends the method with true.
                    foreach (string strSerialNumber in 
                        s_astrListOfSerialNumbers)
                    {
                        // Write a Serial Number, then, before kicking the main dialogue,
                        // Compare any file contents
                        MyEncryption.Authorizor.SerialNumber = strSerialNumber;
                        {
                            string strReturn = "";

                            // strReturn receives the computed cipher, which is later handed to the
                            // engine together with the user's code.
                            bool bResult = 
                                MyEncryption.Authorizor.
                                AuthorizeSerialNumber_AES_CheckMultipleMacAddresses(
                                    strRegistrationCode, ref strReturn);

                            // A valid code for another product does not count. The value is set
                            // back to Failed and the next serial is tried.
                            if (bResult == true)
                            {
                                // Now, I must also make sure that the product
                                // type also matches the running application
                                if (MyEncryption.Authorizor.TheProductIdThatWorked !=
                                    MyEncryption.Authorizor.GetProductIdFromWhichAppIsRunning(DataGlobals.ThisApp))
                                {
                                    MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                                    continue;
                                }

                                switch (DataGlobals.ThisApp)
                                {
                                    case WhichAppIsRunning.AirHORN:
                                    case WhichAppIsRunning.WifiCopper:
                                    case WhichAppIsRunning.WifiEagle:
                                    case WhichAppIsRunning.AirHornDbx:
                                        // For Eagle apps the cipher is pushed before Success is
                                        // recorded, and the user's code after it.
                                        IfxEagleEngine.ThisInstance.CallSetComputedEncryptedCipher(
                                            strReturn);
                                        MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Success;
                                        IfxEagleEngine.ThisInstance.CallSetUserRegistrationCode(
                                            strRegistrationCode);
                                        break;

                                    case WhichAppIsRunning.AirSleuthLite:
                                    case WhichAppIsRunning.WifiSleuth:
                                    case WhichAppIsRunning.AirSleuthPro:
                                        // Sleuth apps push the same two values through the engine
                                        // or through IPC, depending on the named-pipe flag.
                                        if (DataGlobals.UsingNamedPipesIPC == false)
                                        {
                                            IfxSleuthEngine.ThisInstance.CallSetComputedEncryptedCipher(
                                                strReturn);
                                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Success;
                                            IfxSleuthEngine.ThisInstance.CallSetUserRegistrationCode(
                                                strRegistrationCode);
                                        } else
                                        {
                                            IpcSleuth.SetComputedEncryptedCipher(
                                                strReturn);
                                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Success;
                                            IpcSleuth.SetUserRegistrationCode(
                                                strRegistrationCode);
                                        }
                                        break;

                                    default:
                                        // Apps without a case here return false at once, without
                                        // trying the remaining serials or the dialog.
                                        return (false);
                                }

                                // A file match returns here, so the file is not rewritten.
                                return (true);
                            }
                            else
                            {
                                // A failing serial leaves the value at Failed, so the dialog runs
                                // if every serial fails.
                                MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                            }
                        }

                    }	// End Foreach serial number
                }	// End If File exists
            }
            catch (Exception)
            {

            }


            // Finally, if not authenticated, perform the MyEncryption Authenticator function
            switch (DataGlobals.ThisApp)
            {
                // Each app gets its own registration form, built with the scanned MAC and given
                // the current serial list. Afterwards the method reads Authorizor.Value to learn
                // the result.
                case WhichAppIsRunning.AirHORN:
                    {
                        // ShowDialog blocks, so Authorizor.Value is checked only after the user
                        // has closed the form.
                        MyEncryption.frmMain_AirHORN objForm = new MyEncryption.frmMain_AirHORN(strMacAddr_PossibleDevice);

                        objForm.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);

                        objForm.ShowDialog();
                    }
                    break;

                case WhichAppIsRunning.AirHornDbx:
                    {
                        MyEncryption.frmMain_AirHornDbx objForm = new MyEncryption.frmMain_AirHornDbx(strMacAddr_PossibleDevice);

                        objForm.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);

                        objForm.ShowDialog();
                    }
                    break;

                case WhichAppIsRunning.WifiCopper:
                    {
                        MyEncryption.frmMain_WifiCopper objForm = new MyEncryption.frmMain_WifiCopper(
                            strMacAddr_PossibleDevice);

                        objForm.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);

                        objForm.ShowDialog();
                    }
                    break;

                case WhichAppIsRunning.WifiEagle:
                    {
                        MyEncryption.frmMain_WifiEagle objForm = new MyEncryption.frmMain_WifiEagle(strMacAddr_PossibleDevice);

                        objForm.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);

                        objForm.ShowDialog();
                    }
                    break;

                case WhichAppIsRunning.IMMITest:
                    {
                        MyEncryption.frmMain_IMMITest objForm = new MyEncryption.frmMain_IMMITest(
                            strMacAddr_PossibleDevice);

                        objForm.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);

                        objForm.ShowDialog();
                    }
                    break;

                // The three Sleuth apps share one form.
                case WhichAppIsRunning.AirSleuthLite:
                case WhichAppIsRunning.WifiSleuth:
                case WhichAppIsRunning.AirSleuthPro:
                    {
                        MyEncryption.frmMain_Sleuth objForm = new MyEncryption.frmMain_Sleuth(strMacAddr_PossibleDevice);
                        objForm.ListOfSerialNumbers.AddRange(s_astrListOfSerialNumbers);
                        objForm.ShowDialog();
                    }
                    break;

                // Apps without a form, such as InvisibleWaves and PAWS4400, return false here and
                // leave Authorizor.Value as the earlier steps set it.
                default:
                    return (false);
            }

            // The product ID is then compared once more.
            if (MyEncryption.Authorizor.Value == MyEncryption.AuthorizationResult.Success)
            {
                // The dialog's success counts only if its product ID matches the running app. For
                // example, an AirSleuthLite code accepted while AirSleuthPro runs is set back to
                // Failed.
                switch (DataGlobals.ThisApp)
                {
                    case WhichAppIsRunning.AirHORN:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.AirHorn)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.AirHornDbx:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.AirHornDbx)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.WifiCopper:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.WifiCopper)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.WifiEagle:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.WifiEagle)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.IMMITest:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.IMMITest)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.PacCapTransmitter:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.PacCapTransmitter)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.AirSleuthLite:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.AirSleuthLite)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.AirSleuthPro:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.AirSleuthPro)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    case WhichAppIsRunning.WifiSleuth:
                        if (MyEncryption.Authorizor.TheProductIdThatWorked != MyEncryption.AuthorizorProductID.WifiSleuth)
                        {
                            MyEncryption.Authorizor.Value = MyEncryption.AuthorizationResult.Failed;
                        }
                        break;

                    // An app with no product mapping here returns false, even if the dialog
                    // reported success.
                    default:
                        return (false);
                }
            }

            // File writing routine with CorrectRegistrationCode
            if (MyEncryption.Authorizor.Value == MyEncryption.AuthorizationResult.Success)
            {
                // Write the user's registration code to the file

                string strUserRegistrationCode = MyEncryption.Authorizor.UserRegistrationCode;
                // These three values are read from Authorizor before the file write, so a failure
                // while writing does not affect what gets pushed.
                string strTheMacAddressThatWorked = MyEncryption.Authorizor.TheMacAddressThatWorked;
                string strComputedRegistrationCodeWithHyphens =
                    MyEncryption.Authorizor.ComputedRegistrationCodeWithHyphens;

                try
                {
                    // This is the same path the lookup above reads, so the next start can
                    // authorize from the file.
                    string strPathPlusFileName = Path.GetDirectoryName
                        (Application.ExecutablePath);
                    strPathPlusFileName += "\\RegistrationCode.txt";
                    // An existing file is deleted before the new code is written.
                    if (File.Exists(strPathPlusFileName))
                    {
                        FileInfo finfo = new FileInfo(strPathPlusFileName);
                        finfo.Delete();
                    }
                    // Only the user's registration code is stored; the computed hyphenated code is
                    // not written to disk.
                    File.WriteAllText(strPathPlusFileName, strUserRegistrationCode);

                    // The engine receives the user's code and the computed hyphenated code in this
                    // order, which is the reverse of the file-match path.
                    switch (DataGlobals.ThisApp)
                    {
                        case WhichAppIsRunning.AirHORN:
                        case WhichAppIsRunning.WifiEagle:
                        case WhichAppIsRunning.WifiCopper:
                        case WhichAppIsRunning.AirHornDbx:
                            IfxEagleEngine.ThisInstance.CallSetUserRegistrationCode(
                                strUserRegistrationCode);
                            IfxEagleEngine.ThisInstance.CallSetComputedEncryptedCipher(
                                strComputedRegistrationCodeWithHyphens);
                            break;

                        case WhichAppIsRunning.AirSleuthLite:
                        case WhichAppIsRunning.WifiSleuth:
                        case WhichAppIsRunning.AirSleuthPro:
                            if (DataGlobals.UsingNamedPipesIPC == false)
                            {
                                IfxSleuthEngine.ThisInstance.CallSetUserRegistrationCode(
                                    strUserRegistrationCode);
                                IfxSleuthEngine.ThisInstance.CallSetComputedEncryptedCipher(
                                    strComputedRegistrationCodeWithHyphens);
                            } else
                            {
                                IpcSleuth.SetUserRegistrationCode(
                                    strUserRegistrationCode);
                                IpcSleuth.SetComputedEncryptedCipher(
                                    strComputedRegistrationCodeWithHyphens);
                            }
                            break;

                        default:
                            // Returns false for an app with no engine case here, even though the
                            // file has already been written.
                            return (false);
                    }
                }
                catch (Exception)
                {

                }
                // Returns true even when the write or the engine push threw, because the catch
                // ignores the exception.
                return (true);
            }
            else
            {
                // Anything short of Success, including demo mode chosen in the dialog, returns
                // false; PerformSecurityCheck still reads Authorizor.Value.
                return (false);
            }
        }

        /// <summary>
        /// Standard component disposal: it releases the designer container only when disposing
        /// explicitly, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the container that Dispose later releases; no child components are added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
