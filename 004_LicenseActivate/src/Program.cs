/*
 * Activates or deactivates a license for this machine from command-line arguments, logging each
 * step to a file under ProgramData and returning a LicenseResult value as the exit code. Main
 * builds a host id from three LMX host id queries and passes it, with the activation key, to the
 * SOAP client generated from the end-user service contract. Activation calls CreateLicenseRequest,
 * then polls GetLicense until the license is ready and writes it to a .lic file. Deactivation
 * makes one DeactivateLicense call. Message boxes report results unless the fourth argument hides
 * them.
 */
using LicenseActivate.LACEndUserAPI;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using XFormation;

namespace LicenseActivate
{
    class Program
    {
        /// <summary>
        /// Process exit codes, numbered from 0 in declaration order, so InvalidParameter is 1 and
        /// UnhandleExceptionDetected is 5.
        /// </summary>
        public enum LicenseResult
        {
            Success = 0,
            InvalidParameter,
            CreateLicenseRequestFailed,
            GetLicenseFailed,
            DeactivateLicenseFailed,
            UnhandleExceptionDetected
        }

        /// <summary>
        /// Expects args[0] as the directory for the .lic file, args[1] as the activation key,
        /// args[2] as "1" to activate or "0" to deactivate, and an optional args[3] display mode.
        /// </summary>
        static int Main(string[] args)
        {
            // Falls back to a fixed ProgramData path when the variable is unset or empty.
            string logDir = Environment.GetEnvironmentVariable("ProgramData");
            if (string.IsNullOrEmpty(logDir))
                logDir = @"C:\ProgramData";
            logDir += @"\Beldemex\Logs\LicenseActivate.log";

            // The log is opened outside any try block, so its directory must already exist;
            // File.CreateText replaces the previous run's log.
            using (StreamWriter outputFile = File.CreateText(logDir))
            {
                outputFile.WriteLine("LicenseActivate");
                outputFile.WriteLine("Arguments: ");
                foreach (string arg in args)
                    outputFile.WriteLine("\t" + arg);

                // Both flags are set only when exactly four arguments are given: "2" suppresses
                // every message box, any other value suppresses only the success boxes, and with
                // three or five or more arguments every box is shown.
                bool isUserHidden = false;
                if (args.Length == 4 && args[3].Equals("2"))
                    isUserHidden = true;

                bool isSemiHidden = false;
                if (args.Length == 4 && !args[3].Equals("2"))
                    isSemiHidden = true;

                outputFile.WriteLine("\n");
                // Returning here keeps the later reads of args[1] and args[2] within range.
                if (args.Length < 3)
                {
                    outputFile.WriteLine("Invalid arguments.");
                    if (!isUserHidden)
                    {
                        MessageBox.Show(Properties.Resources.InvalidArguments, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

                    }
                    return (int)LicenseResult.InvalidParameter;
                }

                // Only the exact strings "1" and "0" are accepted; "true" or " 1" are rejected.
                if (!args[2].Equals("1") && !args[2].Equals("0"))
                {
                    outputFile.WriteLine("Invalid arguments.");
                    if (!isUserHidden)
                    {
                        MessageBox.Show(Properties.Resources.InvalidArguments, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    }
                    return (int)LicenseResult.InvalidParameter;
                }

                string sHostId = "";
                string sStorageHostIDNUM = "";
                string sStorageHostIDMAC = "";
                string sStorageHostHOSTNAME = "";


                // Init runs before the HostidSimple calls, which fill the three strings through
                // ref parameters.
                LMX ConstLICXH = new LMX();
                ConstLICXH.Init();
                ConstLICXH.HostidSimple(LMX_HOSTID_TYPE.LMX_HOSTID_TYPE_LICXH_HOSTNAME, ref sStorageHostHOSTNAME);
                ConstLICXH.HostidSimple(LMX_HOSTID_TYPE.LMX_HOSTID_TYPE_ETHER, ref sStorageHostIDMAC);
                ConstLICXH.HostidSimple(LMX_HOSTID_TYPE.LMX_HOSTID_TYPE_DEFAULT, ref sStorageHostIDNUM);
                // The three ids are joined with commas in hostname, ethernet, default order, e.g.
                // "pc1,AABBCC,1234"; an empty query still leaves its comma in place.
                sHostId =
                    sStorageHostHOSTNAME + "," +
                    sStorageHostIDMAC + "," +
                    sStorageHostIDNUM;

                outputFile.WriteLine("HostId: " + sHostId);

                if (args[2].Equals("1"))
                {
                    try
                    {
                        outputFile.WriteLine("Activating license...");
                        // The parameterless constructor takes its endpoint and binding from the
                        // application configuration.
                        LAC_EnduserPortClient client = new LAC_EnduserPortClient();

                        outputFile.WriteLine("Requesting License");
                        Soap_Response response = client.CreateLicenseRequest(args[1], sHostId);
                        // result_code is nullable, so a response with no code also counts as a
                        // failure here, because null != 0 is true.
                        if (response.result_code != 0)
                        {
                            outputFile.WriteLine("CreateLicenseRequest Failed: Result code: " + response.result_code + " Result string: " + response.result_string);
                            if (!isUserHidden)
                            {
                                MessageBox.Show(Properties.Resources.UnableToActivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            }
                            return (int)LicenseResult.CreateLicenseRequestFailed;
                        }
                        outputFile.WriteLine("License activated successfully.");

                        outputFile.WriteLine("Downloading License...");
                        response = client.GetLicense(args[1], sHostId);
                        // GetLicense codes are read as 0 for ready, 1 for still pending and above
                        // 1 for failure; a null code matches none of these tests and ends in the
                        // not-found failure below.
                        if (response.result_code > 1)
                        {
                            outputFile.WriteLine("GetLicense Failed: Result code: " + response.result_code + " Result string: " + response.result_string);
                            if (!isUserHidden)
                            {
                                MessageBox.Show(Properties.Resources.UnableToActivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            }
                            return (int)LicenseResult.GetLicenseFailed;
                        }

                        // Polls at most 300 more times while the code stays 1; the first retry is
                        // immediate and each later one waits a second, so the wait is capped near
                        // 299 seconds plus call time.
                        for (int i = 0; (response.result_code == 1) && (i < 300);)
                        {
                            ++i;
                            // Skipping the sleep on the first pass lets an immediate retry succeed
                            // without delay.
                            if (i > 1)
                            {
                                Thread.Sleep(1000);
                            }
                            response = client.GetLicense(args[1], sHostId);
                            if (response.result_code > 1)
                            {
                                outputFile.WriteLine("GetLicense Failed: Result code: " + response.result_code + " Result string: " + response.result_string);
                                if (!isUserHidden)
                                {
                                    MessageBox.Show(Properties.Resources.UnableToActivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                }
                                return (int)LicenseResult.GetLicenseFailed;
                            }
                        }

                        // found the license
                        if (response.result_code == 0)
                        {
                            // Save the response to args[1].lic
                            using (FileStream fs = File.Create(args[0] + @"\" + args[1] + ".lic"))
                            {
                                // The file path is args[0], a backslash and args[1] plus ".lic",
                                // and File.Create replaces any existing file; GetBytes writes no
                                // byte order mark even though the encoding is constructed with
                                // one.
                                Byte[] license = new UTF8Encoding(true).GetBytes(response.result_string);
                                fs.Write(license, 0, license.Length);
                            }
                            outputFile.WriteLine("License Activated!");
                            // Semi-hidden mode drops only this success box, while error boxes
                            // still appear.
                            if (!isUserHidden && !isSemiHidden)
                                MessageBox.Show(Properties.Resources.LicenseActivated, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            return (int)LicenseResult.Success;
                        }

                        // ELSE not found..

                        outputFile.WriteLine("GetLicense Failed: Result code: " + response.result_code + " Result string: " + response.result_string);
                        // Reached when the code is still 1 after all retries, or is null or
                        // negative.
                        if (!isUserHidden)
                        {
                            MessageBox.Show(Properties.Resources.UnableToActivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        }
                        return (int)LicenseResult.GetLicenseFailed;

                    }
                    catch (Exception error)
                    {
                        // Any exception from the client, the SOAP call or the .lic write ends
                        // here, with only its message logged and exit code 5.
                        outputFile.WriteLine(error.Message);
                        if (!isUserHidden)
                        {
                            MessageBox.Show(Properties.Resources.UnableToActivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        }

                        return (int)LicenseResult.UnhandleExceptionDetected;
                    }
                }
                else // License Deactivation
                {
                    try
                    {
                        outputFile.WriteLine("Deactivating license...");
                        LAC_EnduserPortClient client = new LAC_EnduserPortClient();
                        // Deactivation has no polling: one nonzero or null result_code is treated
                        // as failure.
                        Soap_Response response = client.DeactivateLicense(args[1], sHostId);
                        if (response.result_code != 0)
                        {
                            outputFile.WriteLine("Deactivate Failed: Result code: " + response.result_code + " Result string: " + response.result_string);
                            // Code 111 gets its own deactivation-count message; every other
                            // failure code shares the generic one, and all of them return
                            // DeactivateLicenseFailed.
                            if (response.result_code == 111)
                            {
                                if (!isUserHidden)
                                {
                                    MessageBox.Show(Properties.Resources.LicenseDeactivationCountExceeded, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                }
                            }
                            else
                            {
                                if (!isUserHidden)
                                {
                                    MessageBox.Show(Properties.Resources.UnableToDeactivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                }
                            }
                            return (int)LicenseResult.DeactivateLicenseFailed;
                        }

                        // A successful deactivation writes no log line of its own; only the
                        // initial "Deactivating license..." entry shows it was attempted.
                        if (!isUserHidden && !isSemiHidden)
                        {
                            MessageBox.Show(Properties.Resources.LicenseDeactivationSuccessful, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        }
                        return (int)LicenseResult.Success;
                    }
                    catch (Exception error)
                    {
                        // Errors from creating the client or from the call end here with exit code
                        // 5 rather than DeactivateLicenseFailed.
                        outputFile.WriteLine(error.Message);
                        if (!isUserHidden)
                        {
                            MessageBox.Show(Properties.Resources.UnableToDeactivateLicense, Properties.Resources.BeldemexLicenseActivation, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                        }
                        return (int)LicenseResult.UnhandleExceptionDetected;
                    }
                }
            }
        }
    }
}
