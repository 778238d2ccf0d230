using System;
using System.Threading;
using System.Windows.Forms;
using EvvaVel;
using CalvaTro;
using Microsoft.Win32;

namespace EagleBRAVATIX {
	public class ThreadProcWrapper_PollForMessages {
		private bool m_bAbort;

		/// <summary>
		/// The parameters are not used; an argument that is not an object array gives null.
		/// </summary>
		public ThreadProcWrapper_PollForMessages(object lParams) {
			object[] arrParams;
			arrParams = lParams as object[];
			m_bAbort = false;
		}

		/// <summary>
		/// The flag is set first so the loop can end by itself; the thread is cancelled only if it
		/// is still running after 8 seconds.
		/// </summary>
		public void Abort() {
			m_bAbort = true;

			if (EagleDBx.m_thdPollForMessages != null) {
				// Wait for the thread to terminate.  
				TimeSpan ts = new TimeSpan(0, 0, 8);

				// The loop sleeps 100 ms per pass, so a healthy thread notices the flag well
				// within the wait.
				if (!(EagleDBx.m_thdPollForMessages.Join(ts))) {
					// Failed to stop the thread by waiting for it to terminate, so cancel the thread.  
					EagleDBx.m_thdPollForMessages.Abort();
				}
			}
		}

		public void ThreadProc() {
			while (!m_bAbort) {
				System.Threading.Thread.Sleep(100);

				// While the form is closing the loop keeps spinning without touching the engine,
				// so the flags are left set until closing ends.
				if (EagleDBx.IsFormClosing)
					// do nothing
					continue;
				// Once the parent control is gone the exit notice is repeated on every pass until
				// the flag is set elsewhere.
				if (EagleDBx.ParentControl.IsDisposed) {
					EagleDBx.ParentControl.NotifyClient_ExitApp();
					// do nothing
					continue;
				}
				// Each flag sits in its own try block so that one failing engine call does not
				// skip the checks after it.
				try {
					// Flags are cleared as soon as they are seen; this one is only acknowledged
					// and triggers no further action.
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_AIRHORN_SCAN_RESULTS())) {
						EvvaVel.IfxEagleEngine.Set_WM_AIRHORN_SCAN_RESULTS(0);
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~
				try {
					// Only a marker is set here; the progress bar itself is redrawn by the main
					// thread when it polls the marker.
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_AIRHORN_UPDATE_PROGRESSBAR())) {
						EvvaVel.IfxEagleEngine.Set_WM_AIRHORN_UPDATE_PROGRESSBAR(0);
						// updating GUI causes a memory leak if done in worker thread, and causes the main thread to stall for < 40ms
						// if done in main thread, so do it in the main thread.
						MyTimer.IsNewIMMIProgressBarAvailable = 1;
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~
				try {
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_AIRHORN_SCAN_BEGUN())) {
						EvvaVel.IfxEagleEngine.Set_WM_AIRHORN_SCAN_BEGUN(0);
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~
				try {
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_AIRHORN_SCAN_COMPLETED())) {
						EvvaVel.IfxEagleEngine.Set_WM_AIRHORN_SCAN_COMPLETED(0);
					}
				} catch (Exception e) { }

				// ~~~~~~~~~~~~~~~
				try {
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_NEW_PING_DATA_IS_READY())) {
						EvvaVel.IfxEagleEngine.Set_WM_NEW_PING_DATA_IS_READY(0);
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~
				try {
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_NEW_BLAST_DATA_IS_READY())) {
						EvvaVel.IfxEagleEngine.Set_WM_NEW_BLAST_DATA_IS_READY(0);
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~
				try {
					// The returned value is ignored; the call is made only for its effect inside
					// the engine.
					EvvaVel.IfxEagleEngine.Get_WM_HIDE_SPLASH_ON_INITIALIZATION_ERROR();
				}catch(Exception e){}
 					
				// ~~~~~~~~~~~~~~~
				try {
					// The 5 GHz support flag and the timer marker are set only for apps other than
					// the two listed; the global init flag is set for every app.
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_INITIALIZATION_COMPLETED_SUCCESSFULLY())) {
						EvvaVel.IfxEagleEngine.Set_WM_INITIALIZATION_COMPLETED_SUCCESSFULLY(0);

						// Note wifiEagle does not perform scans.
						switch (MyEncryption.Authorizor.TheRunningApp) {
						    case WhichAppIsRunning.WifiEagle:
						    case WhichAppIsRunning.WifiGauge:
							    break;
						    default:                                    
							    MyTimer.IsIMMIInitializationCompleted = true;
							    // EagleDBx::OnInitializationCompleted looks for WM_INITIALIZATION_COMPLETED_SUCCESSFULLY.  
							    // This synchronizes so that searching for a board is NOT done until after Management Console has completed
							    // loading all hardware via LoadAndSynchIMMI().   								

							    if ((0 == EvvaVel.IfxEagleEngine.Supports80211A()))
								    EagleDBx.Supports80211a = false;
							    else
								    EagleDBx.Supports80211a = true;
							    break;
						}

						Globals.IsAirhornInitCompleted = true;
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~~~
				try {
					// this is handled due to creation of window in drvAirhornIf, Go() function.
					EvvaVel.IfxEagleEngine.Get_WM_FAILED_TO_INITIALIZE_DEVICE();
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~
				// c++ opens a mesage box to prompt for shtudown
				try {
					// The abort flag is set before the splash is closed, so this is the last pass
					// of the loop even if the closing code throws.
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_FORCE_SHUTDOWN())) {
						EvvaVel.IfxEagleEngine.Set_WM_FORCE_SHUTDOWN(0);
						m_bAbort = true; // tell this thread to stop, as it is no longer neede							
						//Do not post close message, which might alert user via MessageBox, beacause then it will be too late to obtain user consent,
						//as it already has been shut down by c++							
						switch (MyEncryption.Authorizor.TheRunningApp) {
						    case WhichAppIsRunning.WifiEagle:
							    // Hide the splash screen
							    if ((frmSplash3.Instance.Visible)) {								
								    frmSplash3.CloseSplash();
							    }									
							    break;
                            case WhichAppIsRunning.VeraLink:
                            case WhichAppIsRunning.AirHORNCtrlDriver:
						        // Hide the splash screen
						        if ((frmSplashMinimal.Instance.Visible)) {								
							        frmSplashMinimal.CloseSplash();
						        }
						        break;
						    default:
							    // Hide the splash screen
							    if ((frmSplash2.Instance.Visible)) {								
								    frmSplash2.CloseSplash();
							    }
							    break;
						}							
						EagleDBx.ParentControl.NotifyClient_ExitApp(); // let the main form shut it know to shut down correctly
					}
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~~~
				try {
					EvvaVel.IfxEagleEngine.Get_WM_UPDATE_SPLASH();
				}catch(Exception e){}

				// ~~~~~~~~~~~~~~~~~
				try {
					// This flag is not cleared here: the wait form stays up while the engine
					// reports 1 and is hidden on the first pass that reads anything else.
					if ((1 == EvvaVel.IfxEagleEngine.Get_WM_CHANGE_NETWORK_TYPE())) {
						EagleDBx.ParentControl.Invoke((MethodInvoker)delegate {
							if (!frmWaitChangeNetworkType.Instance.Visible) {
								frmWaitChangeNetworkType.Instance.ShowForm();
							}
							frmWaitChangeNetworkType.Instance.BringToFront();
						});
						// Invoke runs the handler on the form's own thread, since this loop runs
						// on a worker thread.
						frmWaitChangeNetworkType.Instance.Invoke(WaitChangeNetworkType, 1);
					} else {
						if (frmWaitChangeNetworkType.Instance.Visible) {
							EagleDBx.ParentControl.Invoke((MethodInvoker)frmWaitChangeNetworkType.Instance.HideForm);
							frmWaitChangeNetworkType.Instance.Invoke(WaitChangeNetworkType, 0);
						}
					}
				}catch(Exception e){}
			}
		}

		// Delegate used to notify the network type wait form
		delegate int FormEventHandlerDelegate(int iCode);
		/// <summary>
		/// Built once per wrapper and reused for both the show code 1 and the hide code 0.
		/// </summary>
		private FormEventHandlerDelegate WaitChangeNetworkType = new FormEventHandlerDelegate(frmWaitChangeNetworkType.EventHandler);

	}
}
