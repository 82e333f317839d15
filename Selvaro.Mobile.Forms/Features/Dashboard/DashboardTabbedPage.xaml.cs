namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    using System;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Selvaro.Mobile.Forms.Configuration;
    using Selvaro.Mobile.Forms.Constants;
    using Selvaro.Mobile.Forms.Helpers;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabbedPage : TabbedPage
    {
        /// <summary>
        /// Shared with the view models; the board reads below write straight into
        /// AppState.BoardState, which the settings and status tabs show.
        /// </summary>
        private readonly IAppManager appManager;
        private readonly IReaderService readerService;

        /// <summary>
        /// Set only when the initial reads succeed, so the disconnect handlers that abort it assume
        /// the receive loop was started from here.
        /// </summary>
        private Thread listenThread;
        /// <summary>
        /// Reused by every BeginReceive, so each reply must be decoded before the next receive is
        /// queued or it gets overwritten.
        /// </summary>
        private byte[] receiveBuffer = new byte[512];
       
        /// <summary>
        /// Constructor handling initialization of the reader connection
        /// and initialized UI component.
        /// </summary>
        /// <param name="appManager">Dependency injection.</param>
        /// <param name="readerService">Dependency injection.</param>
        public DashboardTabbedPage(IAppManager appManager, IReaderService readerService)
        {
            InitializeComponent();

            this.appManager = appManager;
            this.readerService = readerService;

            bool error = false;

            // The stream is read directly during setup; the async receive loop is started only
            // afterwards so the two never compete for the same bytes.
            NetworkStream stream = this.readerService.GetStream();

            try
            {
                // Obtain board information.
                for (int i = 1; i < 6; i++)
                {
                    // Sections 1 to 5 are requested one at a time, and each reply is read before
                    // the next command is sent.
                    this.readerService.SendCommand(string.Format("get board_info {0}", i));

                    byte[] buff = new byte[512];
                    // Fixed wait for the reply; an empty stream after it is treated as another
                    // device holding the reader.
                    Thread.Sleep(500);

                    // Not great way as ive came across other devices being connected where
                    // the data can sit in the stream and will only be read once a command
                    // was sent, but it'll do for now.
                    if (!stream.DataAvailable)
                    {
                        this.DisplayAlert("Notice", "Disconnecting other devices and restarting reader, please wait for the reader to beep, verify you are connected to the reader's network and try again.", "Ok");
                        throw new System.Exception("Another device is currently connected.");
                    }

                    int bytesRead = stream.Read(buff, 0, 512);

                    // The reply is split on spaces and the third word holds the comma-separated
                    // key|value pairs. Fewer than three words throws, which is caught below and
                    // returns to the connect screen.
                    string[] collapsedInformation = Encoding.ASCII.GetString(buff, 0, bytesRead).Split(' ')[2].Split(',');

                    foreach (string keyPair in collapsedInformation)
                    {
                        string[] split = keyPair.Split('|');

                        switch (split[0])
                        {
                            case "rf":
                                // The reader sends tenths, so 275 becomes "27.5". A non-numeric
                                // value throws and aborts the whole setup.
                                this.appManager.AppState.BoardState.RadioPower = (Convert.ToDouble(split[1]) / 10).ToString();
                                break;
                            case "reader_mode":
                                this.appManager.AppState.BoardState.ReaderMode = split[1];
                                break;
                            case "timing_interval":
                                // Milliseconds are converted to seconds, so 1500 becomes "1.5";
                                // the delay, buffer and LED hold values below use the same
                                // conversion.
                                this.appManager.AppState.BoardState.TimedInterval = (Convert.ToDouble(split[1]) / 1000).ToString();
                                break;
                            case "trigger_read_delay":
                                this.appManager.AppState.BoardState.TriggerReadDelay = (Convert.ToDouble(split[1]) / 1000).ToString();
                                break;
                            case "wiegand_buffer":
                                this.appManager.AppState.BoardState.OutputBuffer = (Convert.ToDouble(split[1]) / 1000).ToString();
                                break;
                            case "code_build":
                                this.appManager.AppState.BoardState.Build = split[1];
                                break;
                            case "wiegand_pulse_width":
                                this.appManager.AppState.BoardState.PulseWidth = split[1];
                                break;
                            case "wiegand_pulse_period":
                                this.appManager.AppState.BoardState.PulsePeriod = split[1];
                                break;
                            case "led_hold":
                                this.appManager.AppState.BoardState.LEDHoldTime = (Convert.ToDouble(split[1]) / 1000).ToString();
                                break;
                            case "led":
                                this.appManager.AppState.BoardState.LEDEnabled = split[1];
                                break;
                            case "audio":
                                this.appManager.AppState.BoardState.AudioEnabled = split[1];
                                break;
                            // Unknown keys are ignored, so new reader fields don't break the
                            // connection.
                            default:
                                break;
                        }
                    }
                }

                // Obtain keep alive infromation.
                this.readerService.SendCommand("get keepalive");

                byte[] dataBuff = new byte[512];
                Thread.Sleep(500);

                // Not great way as ive came across other devices being connected where
                // the data can sit in the stream and will only be read once a command
                // was sent, but it'll do for now.
                if (!stream.DataAvailable)
                {
                    this.DisplayAlert("Notice", "Disconnecting other devices and restarting reader, please wait for the reader to beep, verify you are connected to the reader's network and try again.", "Ok");
                    throw new System.Exception("Another device is currently connected.");
                }

                int dataBytesRead = stream.Read(dataBuff, 0, 512);

                // The keepalive reply has the same shape: its third space-separated word is a
                // comma list of flag and temperature fields.
                string[] collapsedData = Encoding.ASCII.GetString(dataBuff, 0, dataBytesRead).Split(' ')[2].Split(',');
                // Trims four trailing characters from the seventh field, when there is one, before
                // parsing.
                if (collapsedData.Length > 6)
                {
                    collapsedData[6] = collapsedData[6].Remove(collapsedData[6].Length - 4, 4);
                }

                if (collapsedData.Length > 2)
                {
                    // A failed parse leaves 0, which gives "Not Connected".
                    int.TryParse(collapsedData[0], out int flag);

                    this.appManager.AppState.BoardState.RFIDStatus = "Not Connected";
                    this.appManager.AppState.BoardState.RadioStatus = "Unknown";

                    // The CONNECTED bit means the RFID module is present, and the other bits are
                    // read only when it is set. The later checks overwrite earlier ones, so over
                    // temperature wins over the warning.
                    if ((flag & ReaderHexCodes.CONNECTED) != 0)
                    {
                        this.appManager.AppState.BoardState.RFIDStatus = "Connected";

                        if ((flag & ReaderHexCodes.RED5ENABLED) != 0)
                        {
                            this.appManager.AppState.BoardState.RadioStatus = "Active";
                            this.appManager.AppState.BoardState.RadioType = "RED5";
                        }

                        if ((flag & ReaderHexCodes.TEMPWARNINGENABLED) != 0)
                        {
                            this.appManager.AppState.BoardState.RFIDStatus = "Temperature Warning";
                        }

                        if ((flag & ReaderHexCodes.OVERTEMPWARNINGENABLED) != 0)
                        {
                            this.appManager.AppState.BoardState.RFIDStatus = "Over Temperature";
                        }
                    }

                    int.TryParse(collapsedData[1], out int radioTemp);
                    int.TryParse(collapsedData[2], out int boardTemp);

                    this.appManager.AppState.BoardState.RadioTemperature = radioTemp;
                    this.appManager.AppState.BoardState.BoardTemperature = boardTemp;

                    if (collapsedData.Length > 6)
                    {
                        int.TryParse(collapsedData[3], out int radioTempMax);
                        int.TryParse(collapsedData[4], out int ambientTemp);
                        int.TryParse(collapsedData[5], out int power);
                        int.TryParse(collapsedData[6], out int timing);

                        this.appManager.AppState.BoardState.RadioMaxTemp = radioTempMax; 
                        this.appManager.AppState.BoardState.AmbientTemperature = ambientTemp;
                        // Integer division drops the tenths, so 275 becomes 27.
                        this.appManager.AppState.BoardState.Power = power / 10;
                        this.appManager.AppState.BoardState.ReadTiming = timing / 10;
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Any parse or stream failure lands here and sends the user back to the connect
                // screen below.
                this.appManager.Logger.LogException(exception);

                error = true;
            }

            // Generally if this is the case then the previous board information
            // could not be obtained from the reader so, better to restart the
            // connection process also, this can cause the reading to halt.
            if (!error)
            {
                // Started off the UI thread because GatherBoardInfo sends a command before adding
                // the tabs.
                this.listenThread = new Thread(this.GatherBoardInfo);
                this.listenThread.Start();
            }
            else
            {
                Socket sock = this.readerService.GetSocket();
                
                // The socket is torn down and the client cleared, so the next Connect on the
                // connect screen starts fresh. A connection already dropped can't be shut down, and
                // ShutdownClient lets that pass.
                this.readerService.ShutdownClient();
                sock.Close();

                this.readerService.NullClient();

                // Runs after the constructor has returned.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.appManager.Navigation.NavigateToAndClearStack<DashboardPage>();
                });
            }
        }
        
        /// <summary>
        /// Handle gathering the needed board information.
        /// </summary>
        private void GatherBoardInfo()
        {
            // The receive loop is armed before "set connect 1", so tag data that streams back
            // after it is not missed.
            this.SetupReceiveCallback(this.readerService.GetSocket());
            this.readerService.SendCommand("set connect 1", true);

            Device.BeginInvokeOnMainThread(() => { 
                // The tabs are added only after the connection succeeds, on the UI thread.
                this.Children.Add(this.appManager.Resolver.Resolve<SettingsPage>());
                this.Children.Add(this.appManager.Resolver.Resolve<LogPage>());
                this.Children.Add(this.appManager.Resolver.Resolve<StatusPage>());
            });
        }

        /// <summary>
        /// Setup a thread for data to be piped to.
        /// </summary>
        /// <param name="sock">The active socket.</param>
        private void SetupReceiveCallback(Socket sock)
        {
            try
            {
                if (this.readerService.IsConnected())
                {
                    AsyncCallback recieveData = new AsyncCallback(this.OnReceivedData);
                    // Each callback re-arms this, which forms a continuous receive loop; the
                    // socket is passed as state for EndReceive.
                    sock.BeginReceive(this.receiveBuffer, 0, this.receiveBuffer.Length, SocketFlags.None, recieveData, this.readerService.GetSocket());
                }
            }
            catch (System.Exception)
            {
                // Called from the listen thread and socket callbacks, so the alert goes to the UI
                // thread.
                Device.BeginInvokeOnMainThread(async () => await this.DisplayAlert("Error", "Tag reading currently not working, try disconnecting and reconnecting.", "Ok"));
            }
        }

        /// <summary>
        /// Handle gathering received data.
        /// </summary>
        /// <param name="ar">The thread's result.</param>
        private void OnReceivedData(IAsyncResult ar)
        {
            Socket sock = (Socket)ar.AsyncState;

            try
            {
                int recievedBytes = sock.EndReceive(ar);

                // Zero bytes means the peer closed the connection.
                if (recievedBytes > 0)
                {
                    // get data.
                    string text = Encoding.ASCII.GetString(this.receiveBuffer, 0, recievedBytes);

                    this.GetTags(text);

                    // Start a new thread for new data.
                    this.SetupReceiveCallback(sock);
                }
                else if (sock.Connected)
                {
                    sock.Shutdown(SocketShutdown.Both);
                    sock.Close();

                    this.readerService.NullClient();

                    Device.BeginInvokeOnMainThread(async () => {
                        await this.DisplayAlert("Notice", "You have been disconnected from the reader.", "Ok");

                        this.appManager.Navigation.NavigateToAndClearStack<DashboardPage>();

                        this.listenThread.Abort();
                    });
                }
            }
            catch (System.Exception)
            {
                // A failed EndReceive is treated as a lost connection and takes the same path back
                // to the connect screen.
                sock.Close();

                this.readerService.NullClient();

                Device.BeginInvokeOnMainThread(async () => {
                    await this.DisplayAlert("Notice", "You have been disconnected from the reader.", "Ok");

                    this.appManager.Navigation.NavigateToAndClearStack<DashboardPage>();

                    this.listenThread.Abort();
                });
            }
        }

        /// <summary>
        /// Handle collecting and parsing tag data.
        /// </summary>
        /// <param name="text">The full received string.</param>
        private void GetTags(string text)
        {
            string[] split = new string[]
            {
                "\r\n"
            };

            // On large reads the \r\n doesnt always land correctly among;
            // tag data.
            foreach (var tag in text.Split(split, System.StringSplitOptions.None))
            {
                // Command echoes, acks and AT lines are skipped, and only tag payloads reach the
                // format checks.
                if (!tag.StartsWith("ack") && !tag.StartsWith("get") && !tag.StartsWith("set") && !tag.StartsWith("AT+") && !string.IsNullOrEmpty(tag))
                {
                    // Little bit of a hack here, but since log formatting is inconsistent
                    // best to find the format of each tag based on the string length.
                    //
                    // A Length of 14: most tags,
                    // Length of 6: EM 4102 & Security Proximity Tags,
                    // Lengths from 12 to 15: 125opal.
                    //
                    // And the check in 125 opal also handles some edge cases where
                    // the tag length is 13 to 15 but still a valid it 12 chars long.
                    if (tag.Length == 14)
                    {
                        // The last two hex characters are a checksum, the byte-wrapping sum of
                        // the first 12 characters' ASCII codes; a line that is not hex is dropped.
                        if (tag[0] == '0' && tag[1] == '1' && byte.TryParse(tag.Substring(12, 2), System.Globalization.NumberStyles.HexNumber, null, out byte checksum))
                        {
                            byte calculated = 0;
                            for (int i = 0; i < tag.Length - 2; i++)
                            {
                                calculated += (byte)tag[i];
                            }

                            // Nine hex characters from index 3 are shifted right once. The low
                            // 16 bits give the card number and the next 8 give the facility code.
                            if (checksum == calculated && uint.TryParse(tag.Substring(3, 9), System.Globalization.NumberStyles.HexNumber, null, out uint tagVal))
                            {
                                tagVal >>= 1;
                                uint tagId = tagVal & 0XFFFF;
                                uint facilityCode = (tagVal >> 16) & 0XFF;

                                string tagText = tag;
                                tagText += " | Facility Code: " + facilityCode;
                                tagText += " | Tag ID: " + tagId;

                                this.AddToLog(tagText);
                            }
                        }
                    }
                    else if (tag.Length == 6)
                    {
                        // Two hex characters give the facility code (0 to 255), and four give the
                        // card number (0 to 65535).
                        string codes = tag.Substring(0, 2);
                        string id = tag.Substring(2, 4);

                        bool validCode = int.TryParse(codes, System.Globalization.NumberStyles.HexNumber, null, out int facilityCode);
                        bool validId = int.TryParse(id, System.Globalization.NumberStyles.HexNumber, null, out int tagId);
                        
                        // A failed parse leaves 0, so a line that is not hex is dropped.
                        if (validCode && validId && facilityCode >= 0 && tagId >= 0)
                        {
                            string tagText = tag;
                            tagText += " | Facility Code: " + facilityCode;
                            tagText += " | Tag ID: " + tagId;

                            this.AddToLog(tagText);
                        }
                    }
                    else if (tag.Length >= 12)
                    {
                        // -1 marks a failed parse, so the check below drops the tag when TagHelper
                        // doesn't set valid values.
                        int facilityCode = -1;
                        int tagId = -1;

                        // Theres few other edge cases likely where its 13, 14, or 15 length and
                        // not in correct format, most sample size ive received do fall under
                        // either data length or other threads.
                        TagHelper.ParseAsciiData(tag, out int chksm, out facilityCode, out tagId);
                        
                        if (facilityCode >= 0 && tagId >= 0)
                        {
                            string tagText = tag;
                            tagText += " | Facility Code: " + facilityCode; 
                            tagText += " | Tag ID: " + tagId;

                            this.AddToLog(tagText);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Append data to the log field.
        /// </summary>
        /// <param name="tagData">Tag data generated by the reader.</param>
        private void AddToLog(string tagData)
        {
            // While paused, reads are dropped, not queued.
            if (!this.appManager.AppState.BoardState.Paused)
            {
                // The placeholder text is replaced by the first real entry instead of being
                // appended to.
                if (this.appManager.AppState.BoardState.Log.Contains("Nothing logged yet."))
                {
                    this.appManager.AppState.BoardState.Log = tagData + "\r\n\r\n";
                }
                else
                {
                    // The log grows without a limit for the life of the session.
                    this.appManager.AppState.BoardState.Log += tagData + "\r\n\r\n";
                }
            }
        }
    }
}
