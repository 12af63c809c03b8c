/*
 * Drives a Bluetooth LE device through InTheHand.Bluetooth. The static PushBot wraps a device id
 * in a handler, and the instance PushBot then locates the device, connects, looks up a GATT
 * service and two characteristics, enables notifications on one, writes a two-byte command to the
 * other and disconnects. FindBots scans for nearby devices, connects to each briefly, and passes a
 * new SBHandler to a callback for every device it accepts. Each step reports a fixed
 * ActionProgressPercentages value to an optional BackgroundWorker and checks its
 * CancellationPending through ShouldCancel. Outcomes come back as SBOperationResult values, not as
 * exceptions.
 */
using InTheHand.Bluetooth;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Trykbot.SB
{
    /// <summary>
    /// Instances hold only a device id. The constructor is protected, so outside code gets
    /// instances through GetBot or the FindBots callback.
    /// </summary>
    public class SBHandler
    {
        /// <summary>
        /// Millisecond limit shared by the connect loop in PushBot, the advertisement scan in
        /// FindTheBot and the single-id scan in FindBots. FindBots also derives its per-device
        /// connect limit from it: 15000 / 5 = 3000 ms.
        /// </summary>
        private const int TIMEOUT_PUSH_MS = 15000;

        /// <summary>
        /// Id handed to FindTheBot when pushing. ToString returns it, and the error extras use that
        /// text.
        /// </summary>
        private string m_macId = null;

        protected SBHandler(string macId)
        {
            m_macId = macId;
        }

        public override string ToString()
        {
            // A null or empty id renders as a placeholder, so error messages never show a blank
            // id.
            return string.IsNullOrEmpty(m_macId) ? "<no id>" : m_macId;
        }

        /// <summary>
        /// Values handed to BackgroundWorker.ReportProgress by PushBot. They ascend in the order
        /// the steps run, from Starting at 0 to Ended at 100.
        /// </summary>
        public enum ActionProgressPercentages
        {
            Starting = 0,
            Finding = 5,
            ScanningAll = 7,
            FindingRunning = 10,
            Found = 15,
            ServiceLookup = 20,
            ServiceFound = 25,
            FunctionLookup = 30,
            FunctionFound = 35,
            SendingCommand = 50,
            SentCommand = 65,
            Disconnecting = 80,
            Disconnected = 90,
            Ended = 100,
        }

        /// <summary>
        /// errorCode decides success through IsOk, and errorextras holds optional detail lines that
        /// GetErrorString appends for some codes.
        /// </summary>
        public class SBOperationResult
        {
            public SBHandler_ErrorCode errorCode;
            public List<string> errorextras;
            /// <summary>
            /// A default-constructed result has errorCode 0, which is OK, so it reads as success.
            /// </summary>
            public bool IsOk { get { return errorCode == SBHandler_ErrorCode.OK; } }

            /// <summary>
            /// Each factory property builds a fresh instance, so callers can change errorCode on
            /// the returned object without affecting later results.
            /// </summary>
            public static SBOperationResult OkResult
            {
                get
                {
                    return new SBOperationResult() { errorCode = SBHandler_ErrorCode.OK };
                }
            }

            public static SBOperationResult SbNotFoundResult
            {
                get
                {
                    return new SBOperationResult() { errorCode = SBHandler_ErrorCode.BAD_SB_NO_CONNECTION };
                }
            }

            public static SBOperationResult CancelResult
            {
                get
                {
                    return new SBOperationResult() { errorCode = SBHandler_ErrorCode.CANCELLED};
                }
            }

            /// <summary>
            /// Maps errorCode to user-facing text. OK gives an empty string, and a value cast
            /// outside the enum matches no case and yields null. Only BAD_SB_ID,
            /// BAD_SB_NO_CONNECTION, BAD_SB_WITHOUT_SERVICE, BAD_SB_WITHOUT_CHARACTERISTICS and
            /// SYSTEM_ERROR append the extras.
            /// </summary>
            internal string GetErrorString()
            {
                string errString = null;

                switch (this.errorCode)
                {
                    case SBHandler_ErrorCode.OK:
                        errString = "";
                        break;
                    case SBHandler_ErrorCode.CANCELLED:
                        errString = "Afbrudt";
                        break;
                    case SBHandler_ErrorCode.NO_BLE:
                        errString = "Kan ikke få adgang til Bluetooth. Er det slukket på din computer?";
                        break;
                    case SBHandler_ErrorCode.BAD_SB_ID:
                        errString = "Switchbot ID kan ikke findes. Vælg en anden i listen eller tjek om den er tæt nok på. Måske skal din computer skal genstartes for at Bluetooth virker igen." + this.GetErrorStringExtra ();
                        break;
                    case SBHandler_ErrorCode.BAD_SB_NO_CONNECTION:
                        errString = "Ingen forbindelse til Switchbot. Tjek om den er tæt nok på, og om din computer har bluetooth tændt." + this.GetErrorStringExtra();
                        break;
                    case SBHandler_ErrorCode.BAD_SB_WITHOUT_SERVICE:
                        errString = "Switchbot giver ikke adgang. Tjek om det er en rigtig Switchbot, tjek batteri og prøv eventuelt igen. ID: " + this.GetErrorStringExtra();
                        break;
                    case SBHandler_ErrorCode.BAD_SB_WITHOUT_CHARACTERISTICS:
                        errString = "Switchbot har ikke den ønskede funktion. Måske forsvandt forbindelsen eller batteri er lavt. Prøv eventuelt igen. ID: " + this.GetErrorStringExtra();
                        break;
                    case SBHandler_ErrorCode.SYSTEM_ERROR:
                        errString = "Intern fejl. Prøv eventuelt igen." + this.GetErrorStringExtra();
                        break;
                }
                return errString;
            }

            /// <summary>
            /// Returns an empty string when errorextras is null or empty. Otherwise it returns a
            /// header followed by each extra in parentheses on its own line; for example, extras
            /// {"x", "y"} give the header, then "\r\n(x)\r\n(y)".
            /// </summary>
            private string GetErrorStringExtra()
            {
                string retVal = "";
                if (this.errorextras != null && this.errorextras.Count > 0)
                {
                    retVal = " Ekstra system information: ";
                    foreach (string s in this.errorextras)
                    {
                        retVal = retVal + "\r\n(" + s + ")";
                    }
                }
                return retVal;
            }
        }

        public enum SBHandler_ErrorCode
        {
            /// <summary>
            /// OK must stay 0, because both IsOk and default-constructed results depend on it.
            /// </summary>
            OK = 0,
            CANCELLED,
            NO_BLE,
            SYSTEM_ERROR,
            BAD_SB_ID,
            BAD_SB_NO_CONNECTION,
            BAD_SB_WITHOUT_SERVICE,
            BAD_SB_WITHOUT_CHARACTERISTICS
        }

        /// <summary>
        /// Public entry point for a push. GetBot only wraps the id, so all lookup, connection and
        /// error mapping happen in the awaited instance PushBot.
        /// </summary>
        public static async Task<SBOperationResult> PushBot(string theMacId, BackgroundWorker reportBackWorker = null)
        {
            // find the bot we need
            SBHandler theBot = GetBot(theMacId);
            SBOperationResult theRes = await theBot.PushBot(reportBackWorker);
            return theRes;
        }

        /// <summary>
        /// Runs the whole push sequence against m_macId, and startTime bounds only the connect
        /// loop. retVal starts as OK and is overwritten as steps fail. Any exception that no inner
        /// handler catches becomes SYSTEM_ERROR, with its message as the extra.
        /// </summary>
        protected async Task<SBOperationResult> PushBot(BackgroundWorker reportBackWorker = null)
        {
            // get start time for timeout
            DateTime startTime = DateTime.UtcNow;
            SBOperationResult retVal = SBOperationResult.OkResult;
            try // catch any exception...
            {
                // create/setup...
                // find the bot we need
                if (ShouldCancel(reportBackWorker))
                {
                    // Nothing is connected yet, so returning directly needs no cleanup.
                    return SBOperationResult.CancelResult;
                }
                if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.Starting); }
                var serviceUUid = BluetoothUuid.GetDescriptor(SB_SERVICE_UUID_STR);
                var charWriteUUid = BluetoothUuid.GetCharacteristic(SB_CHARACTERISTIC_WRITE_UUID_STR);
                var charReadUUid = BluetoothUuid.GetCharacteristic(SB_CHARACTERISTIC_READ_UUID_STR);
                if (ShouldCancel(reportBackWorker))
                {
                    return SBOperationResult.CancelResult;
                }
                if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.Finding); }
                // When Bluetooth is unavailable, the code skips straight to the final cancellation
                // check and Ended report with NO_BLE.
                bool bleAvailable = await Bluetooth.GetAvailabilityAsync();
                if (!bleAvailable)
                {
                    retVal.errorCode = SBHandler_ErrorCode.NO_BLE;
                }
                else
                {
                    BluetoothDevice botDev = null;
                    try
                    {
                        if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.ScanningAll); }
                        // FindTheBot may scan for up to TIMEOUT_PUSH_MS. An exception there
                        // becomes BAD_SB_ID with its message, and a null device becomes BAD_SB_ID
                        // in the else branch below.
                        botDev = await FindTheBot(m_macId);
                    }
                    catch (Exception ex)
                    {
                        retVal.errorCode = SBHandler_ErrorCode.BAD_SB_ID;
                        retVal.errorextras = new List<string>() { ex.Message };
                    }
                    if (botDev != null)
                    {
                        if (ShouldCancel(reportBackWorker))
                        {
                            //NOTE we are not disconnecting since nothing was connected..
                            return SBOperationResult.CancelResult;
                        }
                        if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.FindingRunning); }
                        Task attempt = null;
                        // Retries until connected or until TIMEOUT_PUSH_MS has passed since the
                        // method began. Each attempt races a delay of the full timeout, so one
                        // hanging ConnectAsync can use the whole budget. For example, an attempt
                        // started at 200 ms that never completes returns from WhenAny at about
                        // 15200 ms, and the loop condition then fails.
                        while (!botDev.Gatt.IsConnected && ((DateTime.UtcNow - startTime).TotalMilliseconds < TIMEOUT_PUSH_MS))
                        {
                            attempt = botDev.Gatt.ConnectAsync();
                            var completedTask = await Task.WhenAny(attempt, Task.Delay(TimeSpan.FromMilliseconds(TIMEOUT_PUSH_MS)));
                            //see if we exited cause of the timeout..
                            completedTask = (object.ReferenceEquals(completedTask, attempt)) ? null : completedTask;
                            if (ShouldCancel(reportBackWorker))
                            {
                                // Disconnect is called explicitly here, because this point is
                                // outside the try/finally that disconnects later.
                                botDev.Gatt.Disconnect();
                                return SBOperationResult.CancelResult;
                            }
                            if (!botDev.Gatt.IsConnected)
                            {
                                // give the task a chance to start...
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                        if (!botDev.Gatt.IsConnected)
                        {
                            retVal.errorCode = SBHandler_ErrorCode.BAD_SB_NO_CONNECTION;
                        }
                        else
                        {
                            if (ShouldCancel(reportBackWorker))
                            {
                                botDev.Gatt.Disconnect();
                                return SBOperationResult.CancelResult;
                            }
                            if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.Found); }
                            // From here on, every exit, including the cancellation returns inside,
                            // passes through the finally, which reports Disconnecting and
                            // disconnects.
                            try
                            {
                                if (ShouldCancel(reportBackWorker))
                                {
                                    return SBOperationResult.CancelResult;
                                }
                                if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.ServiceLookup); }
                                var theSvc = await botDev.Gatt.GetPrimaryServiceAsync(serviceUUid);
                                // A missing service yields BAD_SB_WITHOUT_SERVICE, with this
                                // handler's id as the extra.
                                if (theSvc == null)
                                {
                                    retVal.errorCode = SBHandler_ErrorCode.BAD_SB_WITHOUT_SERVICE;
                                    retVal.errorextras = new List<string>() { this.ToString() };
                                }
                                else
                                {
                                    if (ShouldCancel(reportBackWorker))
                                    {
                                        return SBOperationResult.CancelResult;
                                    }
                                    if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.ServiceFound); }
                                    var charachWrite = await theSvc.GetCharacteristicAsync(charWriteUUid);
                                    if (ShouldCancel(reportBackWorker))
                                    {
                                        return SBOperationResult.CancelResult;
                                    }
                                    if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.FunctionLookup); }
                                    var charachRead = await theSvc.GetCharacteristicAsync(charReadUUid);
                                    // Both characteristics are required, and either one missing
                                    // yields BAD_SB_WITHOUT_CHARACTERISTICS.
                                    if (charachRead == null || charachWrite == null)
                                    {
                                        retVal.errorCode = SBHandler_ErrorCode.BAD_SB_WITHOUT_CHARACTERISTICS;
                                        retVal.errorextras = new List<string>() { this.ToString() };
                                    }
                                    else
                                    {
                                        if (ShouldCancel(reportBackWorker))
                                        {
                                            return SBOperationResult.CancelResult;
                                        }
                                        if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.FunctionFound); }
                                        // Notifications on the read characteristic are enabled
                                        // before the command is written.
                                        await charachRead.StartNotificationsAsync();
                                        if (ShouldCancel(reportBackWorker))
                                        {
                                            return SBOperationResult.CancelResult;
                                        }
                                        if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.SendingCommand); }
                                        byte[] cmdBuf = new byte[] { 87, 1 };//push bot
                                        // The write is issued without a response, so completing it
                                        // does not confirm the device acted on the command.
                                        await charachWrite.WriteValueWithoutResponseAsync(cmdBuf);
                                        if (ShouldCancel(reportBackWorker))
                                        {
                                            return SBOperationResult.CancelResult;
                                        }
                                        if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.SentCommand); }
                                    }
                                    charachRead = null;
                                    charachWrite = null;
                                }
                                theSvc = null;
                            }
                            finally
                            {
                                try
                                {
                                    if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.Disconnecting); }
                                    botDev.Gatt.Disconnect();
                                }
                                catch { }
                            }
                            // A cancellation noticed after the command was sent still returns
                            // CancelResult, which discards the OK result.
                            if (ShouldCancel(reportBackWorker))
                            {
                                return SBOperationResult.CancelResult;
                            }
                            if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.Disconnected); }
                        }
                        botDev = null;
                    }
                    else
                    {
                        retVal.errorCode = SBHandler_ErrorCode.BAD_SB_ID;
                    }
                }
            }
            catch (Exception ex) { retVal.errorCode = SBHandler_ErrorCode.SYSTEM_ERROR; retVal.errorextras = new List<string>() { ex.Message }; }
            // A cancellation pending at the end overrides any result, errors included, before
            // Ended is reported.
            if (ShouldCancel(reportBackWorker))
            {
                return SBOperationResult.CancelResult;
            }
            if (reportBackWorker != null) { reportBackWorker.ReportProgress((int)ActionProgressPercentages.Ended); }
            return retVal;
        }

        /// <summary>
        /// UUIDs resolved by PushBot. FindBots uses only the service UUID, to recognise devices.
        /// </summary>
        private const string SB_SERVICE_UUID_STR = "cba20d00-224d-11e6-9fb8-0002a5d5c51b";
        private const string SB_CHARACTERISTIC_WRITE_UUID_STR = "cba20002-224d-11e6-9fb8-0002a5d5c51b";

        private const string SB_CHARACTERISTIC_READ_UUID_STR = "cba20003-224d-11e6-9fb8-0002a5d5c51b";

        /// <summary>
        /// Static state shared between FindTheBot and the advertisement handler: the id being
        /// sought and whether an advertisement for it has been seen. Every call shares it.
        /// </summary>
        static bool s_foundInScan = false;
        static string s_toFindIdInScan = null;

        /// <summary>
        /// Resolves a device by id. If the first lookup returns null, it listens for advertisements
        /// during an LE scan until the id is seen, the scan goes inactive, or TIMEOUT_PUSH_MS
        /// passes, and then looks the id up once more. The handler is detached in finally even if
        /// the scan throws, and the result can still be null.
        /// </summary>
        public static async Task<BluetoothDevice> FindTheBot(/*ble id, not mac*/string justFindThisId)
        {
            BluetoothDevice retVal = await BluetoothDevice.FromIdAsync(justFindThisId);
            if (retVal == null)
            {
                //NOTE we need to search more.. start search for this device..
                Bluetooth.AdvertisementReceived += Bluetooth_AdvertisementReceived;
                try
                {
                    s_foundInScan = false;
                    s_toFindIdInScan = justFindThisId;
                    var theScanTest = await Bluetooth.RequestLEScanAsync(null);
                    DateTime startScanTime = DateTime.UtcNow;
                    // Exits once the handler sets s_foundInScan, once the scan becomes inactive,
                    // or once the time limit is exceeded; on timeout it stops the scan first.
                    while (!s_foundInScan && theScanTest.Active)
                    {
                        if (TIMEOUT_PUSH_MS < (DateTime.UtcNow - startScanTime).TotalMilliseconds)
                        {
                            theScanTest.Stop();
                            break;
                        }
                    }
                }
                finally
                {
                    Bluetooth.AdvertisementReceived -= Bluetooth_AdvertisementReceived;
                }
                retVal = await BluetoothDevice.FromIdAsync(justFindThisId);
            }
            return retVal;
        }

        private static void Bluetooth_AdvertisementReceived(object sender, BluetoothAdvertisingEvent e)
        {
            // The match ignores case by lowering both ids, and advertisements without a device or
            // id are skipped.
            if (e.Device != null && e.Device.Id != null && e.Device.Id.ToLower() == s_toFindIdInScan.ToLower())
            {
                s_foundInScan = true;
            }
        }

        /// <summary>
        /// For each scanned device, re-resolves it, tries to connect for up to 3000 ms in 500 ms
        /// steps, and when onlyRealSBs is set also requires the service before calling
        /// callbackFound with a new handler. Without justFindThisId, it scans all devices for up to
        /// 30000 ms and the result starts as OK. With it, the scan is filtered by that name and
        /// limited to TIMEOUT_PUSH_MS, and the result stays BAD_SB_NO_CONNECTION unless a device is
        /// accepted.
        /// </summary>
        public static async Task<SBOperationResult> FindBots(bool onlyRealSBs = true, BackgroundWorker reportBackWorker = null, Action<SBHandler> callbackFound = null, string justFindThisId = null)
        {
            var serviceUUid = BluetoothUuid.GetDescriptor(SB_SERVICE_UUID_STR);
            SBOperationResult retVal = string.IsNullOrWhiteSpace(justFindThisId) ? SBOperationResult.OkResult : SBOperationResult.SbNotFoundResult;
            bool bleAvailable = await Bluetooth.GetAvailabilityAsync();
            // Returns at once with NO_BLE, before any scan starts.
            if (!bleAvailable) { retVal.errorCode = SBHandler_ErrorCode.NO_BLE; return retVal; }
            RequestDeviceOptions rdo = null;
            System.Threading.CancellationToken newCancelToken;
            if (!string.IsNullOrWhiteSpace(justFindThisId))
            {
                //NOTE trying to find just one!
                //NOTE that this only finds "Switchbot" devices with custumer specific names!
                newCancelToken = new System.Threading.CancellationTokenSource(TIMEOUT_PUSH_MS).Token;
                rdo = new RequestDeviceOptions() { AcceptAllDevices = false };
                rdo.Filters.Add(new BluetoothLEScanFilter() { Name = justFindThisId });
            }
            else
            {
                //NOTE just trying to find any..
                newCancelToken = new System.Threading.CancellationTokenSource(30000).Token;
            }
            // rdo stays null when looking for any device, so no filter is applied.
            var discoveredDevices = await Bluetooth.ScanForDevicesAsync(rdo, newCancelToken);
            if (discoveredDevices != null && !ShouldCancel(reportBackWorker))
            {
                // An exception for one device is swallowed by the catch around its body, and the
                // loop moves on to the next device.
                foreach (BluetoothDevice curDiscoverdDevice in discoveredDevices)
                {
                    try
                    {
                        if (!ShouldCancel(reportBackWorker))
                        {
                            bleAvailable = await Bluetooth.GetAvailabilityAsync();
                            // Availability is rechecked for each device, and losing it ends the
                            // loop with NO_BLE.
                            if (!bleAvailable) { retVal.errorCode = SBHandler_ErrorCode.NO_BLE; break; }
                            var botDev = await BluetoothDevice.FromIdAsync(curDiscoverdDevice.Id);
                            if (botDev != null && !ShouldCancel(reportBackWorker))
                            {
                                DateTime startConnectTime = DateTime.UtcNow;
                                while (!ShouldCancel(reportBackWorker) && !botDev.Gatt.IsConnected
                                    && (TIMEOUT_PUSH_MS / 5d) > (DateTime.UtcNow - startConnectTime).TotalMilliseconds
                                    )
                                {
                                    // Each pass awaits the attempt and then 500 ms, so a device
                                    // that never connects costs about 3000 ms plus the time its
                                    // attempts take.
                                    await botDev.Gatt.ConnectAsync();
                                    await Task.Delay(500);
                                }
                                if (botDev.Gatt.IsConnected)
                                {
                                    try
                                    {
                                        if (!ShouldCancel(reportBackWorker))
                                        {
                                            GattService theSvc = null;
                                            if (onlyRealSBs)
                                            {
                                                theSvc = await botDev.Gatt.GetPrimaryServiceAsync(serviceUUid);
                                            }
                                            if (!ShouldCancel(reportBackWorker) &&
                                                (!onlyRealSBs || theSvc != null)
                                                )
                                            {
                                                // Any accepted device sets the result to OK, which
                                                // is how a single-id search succeeds.
                                                retVal.errorCode = SBHandler_ErrorCode.OK;
                                                var theFoundBot = new SBHandler(curDiscoverdDevice.Id);
                                                if (callbackFound != null)
                                                {
                                                    // Callback exceptions are swallowed, so a failing
                                                    // callback does not stop the scan.
                                                    try { callbackFound(theFoundBot); } catch { }
                                                }
                                            }
                                            theSvc = null;
                                        }
                                    }
                                    finally
                                    {
                                        // Every connected device is disconnected before the next
                                        // one is tried, even if the service lookup throws.
                                        botDev.Gatt.Disconnect();
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
            return retVal;
        }

       static bool ShouldCancel(BackgroundWorker reportBackWorker)
        {
            // A null worker means nothing can cancel.
            return reportBackWorker == null ? false : reportBackWorker.CancellationPending;
        }

        public static SBHandler GetBot(string botMacId)
        {
            // Only wraps the id; no lookup or connection happens until PushBot runs.
            SBHandler retVal = new SBHandler(botMacId);
            return retVal;
        }
    }
}
