/*
 * Drives a customer display from XML messages. The constructor starts a Nancy self-host on
 * localhost:3371 and subscribes to App.GlobalEventClass.NewDataArrived. Each arrival sets
 * XmlString, whose setter runs ReadXmlString right away. ReadXmlString zeroes the totals, picks
 * the tab through HandleTabs and CheckAktivTab, rebuilds ItemsList and reads the amounts and the
 * payment kind. Separately, the StartInitializing command loads the picture settings and runs
 * Bg_DoWork, which collects the images and enables MyDispatcherTimer, whose ticks rotate
 * AktWerbungImage. TabSelIndex is the shared switch that every path writes, and Dispose undoes the
 * constructor's subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.ComponentModel;
using DevExpress.Mvvm;
using Small_DisplayTS.Helpers;
using Small_DisplayTS.Properties;
using Small_DisplayTS.Infrastructure;
using System.Security;
using System.Xml;
using Nancy.Hosting.Self;
using System.Windows.Threading;


namespace Small_DisplayTS.ViewModels
{
    public class MainWindowViewModel : ViewModelBase, IDisposable
    {
        HostConfiguration hostConfigs;
        Uri hostUri;
        NancyHost webHost;
        NancyWeb nancyWeb;

        #region Properties
        #region private
        private const string XML_STARTREADING = "VFPDataSet";
        private readonly string _myStartUpPath;
        private readonly ICommand _startInitializing;
        private readonly ICommand _getPicture;
        private readonly ICommand _showSysTab;
        private readonly ICommand _closeMainWindow;
        private readonly ICommand _saveSettings;
        #endregion
        #region public
        /// <summary>
        /// Bg_DoWork replaces this with full paths of image files from the Werbung folder.
        /// ShowWerbungBilder indexes it by Intern_MyImageListCount, so the two are only consistent
        /// when set together.
        /// </summary>
        public List<string> MyImageList { get; set; } = new();
        public List<int> DeniedList = [34085, 34080];
        /// <summary>
        /// Written only by Bg_DoWork and 0 until then. While it is 0, HandleTabs never picks tab 4
        /// for code 34080.
        /// </summary>
        public int Intern_MyImageListCount
        {
            get => GetProperty(() => Intern_MyImageListCount);
            set => SetProperty(() => Intern_MyImageListCount, value);
        }
        /// <summary>
        /// Copied from settings by SetRequireds. Bg_DoWork clears it when the folder is missing,
        /// the interval is 0 or no image is found.
        /// </summary>
        public bool Intern_WerbungsBilderAnzeigen
        {
            get => GetProperty(() => Intern_WerbungsBilderAnzeigen);
            set => SetProperty(() => Intern_WerbungsBilderAnzeigen, value);
        }
        /// <summary>
        /// Seconds between picture changes, also used as the timer interval. A value of 0 makes
        /// ShowWerbungBilder clear the image and stops CheckAktivTab from choosing tab 4.
        /// </summary>
        public int Intern_WerbungsBilderInterval
        {
            get => GetProperty(() => Intern_WerbungsBilderInterval);
            set => SetProperty(() => Intern_WerbungsBilderInterval, value);
        }
        /// <summary>
        /// Setting this parses at once. Malformed XML makes doc.Load throw out of the setter after
        /// _xmlString has already been replaced.
        /// </summary>
        public string XmlString
        {
            get
            {
                return _xmlString;
            }

            set
            {
                _xmlString = value;
                ReadXmlString();
            }
        }
        /// <summary>
        /// The getter reads the setting, not _netzwerkPfad. The setter saves the setting to disk on
        /// every assignment.
        /// </summary>
        public string NetzwerkPfad
        {
            get
            {
                return Settings.Default.NetzWerkPfad;
            }

            set
            {
                Settings.Default.NetzWerkPfad = value;
                Settings.Default.Save();
                _netzwerkPfad = value;
            }
        }
        /// <summary>
        /// Selected tab, 0 to 7. Item list arrivals switch it to 1, the picture paths use 4 and
        /// ShowSettingsTab uses 5.
        /// </summary>
        public int TabSelIndex
        {
            get => GetProperty(() => TabSelIndex);
            set => SetProperty(() => TabSelIndex, value);
        }
        public ObservableCollection<ItemsClass> ItemsList
        {
            get => GetProperty(() => ItemsList);
            set => SetProperty(() => ItemsList, value);
        }
        public ItemsClass ItemsListSelected
        {
            get => GetProperty(() => ItemsListSelected);
            set => SetProperty(() => ItemsListSelected, value);
        }
        public int AktivTab
        {
            get
            {
                return _aktivTab;
            }
            // Returns early when the value is unchanged, so the switch only runs on a change. A
            // repeated 99999 therefore calls CloseWindow once, and codes 34084 and 34080 do
            // nothing here.
            set
            {
                if (_aktivTab != value)
                {
                    _aktivTab = value;
                    RaisePropertiesChanged("AktivTab");
                }
                else
                {
                    return;
                }

                switch (_aktivTab)
                {
                    case 34084:
                        break;
                    case 34080:
                        break;
                    case 99999:
                        CloseWindow();
                        break;
                }
            }
        }
        /// <summary>
        /// This and the other sums below are zeroed by ResetWerte at the start of every message.
        /// </summary>
        public double TotalStuckArtikel
        {
            get => GetProperty(() => TotalStuckArtikel);
            set => SetProperty(() => TotalStuckArtikel, value);
        }
        public int TotalArtikel
        {
            get => GetProperty(() => TotalArtikel);
            set => SetProperty(() => TotalArtikel, value);
        }
        public double TotalSumme
        {
            get => GetProperty(() => TotalSumme);
            set => SetProperty(() => TotalSumme, value);
        }
        public double BekommenSumme
        {
            get => GetProperty(() => BekommenSumme);
            set => SetProperty(() => BekommenSumme, value);
        }
        public double ZuruckSumme
        {
            get => GetProperty(() => ZuruckSumme);
            set => SetProperty(() => ZuruckSumme, value);
        }
        public string VerkaufsArt
        {
            get => GetProperty(() => VerkaufsArt);
            set => SetProperty(() => VerkaufsArt, value);
        }
        public string AktWerbungImage
        {
            get => GetProperty(() => AktWerbungImage);
            set => SetProperty(() => AktWerbungImage, value);
        }
        public string BegruessungImage
        {
            get => GetProperty(() => BegruessungImage);
            set => SetProperty(() => BegruessungImage, value);
        }
        /// <summary>
        /// An empty value reads as "B". ReadXmlString stores "Gesamt" or "Netto-Gesamt" instead.
        /// </summary>
        public string BruttoNetto
        {
            get
            {
                string value = GetProperty(() => BruttoNetto);
                return string.IsNullOrEmpty(value) ? "B" : value;
            }
            set => SetProperty(() => BruttoNetto, value);
        }
        public ICommand StartInitializing
        {
            get
            {
                return _startInitializing;
            }
        }
        public ICommand GetPicture
        {
            get
            {
                return _getPicture;
            }
        }
        public ICommand ShowSysTab
        {
            get
            {
                return _showSysTab;
            }
        }
        public ICommand CloseMainWindow
        {
            get
            {
                return _closeMainWindow;
            }
        }
        public ICommand SaveSettings
        {
            get
            {
                return _saveSettings;
            }
        }
        #endregion
        /// <summary>
        /// Persists the current Settings.Default values and goes back to tab 0.
        /// </summary>
        private void SaveThatSettings(object obj)
        {
            Settings.Default.Save();
            TabSelIndex = 0;
        }
        /// <summary>
        /// The returned path replaces both the stored setting and the shown image, whatever
        /// Tools.FileGetPicture returns.
        /// </summary>
        private void GetBegruessungPicture(object obj)
        {
            string picturePath = Tools.FileGetPicture(Settings.Default.BegruessungsBild);
            Settings.Default.BegruessungsBild = picturePath;
            Settings.Default.Save();
            BegruessungImage = picturePath;
        }
        #endregion
        private bool _stopReading = false;
        public bool wasRunningWerbebilder = false;
        /// <summary>
        /// German number format: ',' is the decimal separator and '.' a group separator. "9,99"
        /// parses to 9.99, while "9.99" in the item list would parse to 999.
        /// </summary>
        readonly CultureInfo _cultureInfo = new("de-DE");
        readonly Random _random = new Random();
        readonly BackgroundWorker _bg = new BackgroundWorker();
        Chilkat.Ftp2 _ftp = new Chilkat.Ftp2();
        /// <summary>
        /// Tick runs ShowWerbungBilder. SetRequireds sets the interval, and Bg_DoWork turns the
        /// timer on or off.
        /// </summary>
        public DispatcherTimer MyDispatcherTimer = new DispatcherTimer();
        private string _xmlString = "";
        private string _netzwerkPfad = "";
        /// <summary>
        /// Starts at 34080, so a first message carrying 34080 does not count as a change in the
        /// AktivTab setter.
        /// </summary>
        private int _aktivTab = 34080;

        public MainWindowViewModel()
        {
            ItemsList = [];
            _myStartUpPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            _startInitializing = new RelayCommand(SetRequireds);
            _getPicture = new RelayCommand(GetBegruessungPicture);
            _showSysTab = new RelayCommand(ShowSettingsTab);
            _closeMainWindow = new RelayCommand(CloseWindow);
            _saveSettings = new RelayCommand(SaveThatSettings);
            // An empty path is filled with the same address the host listens on. The host URI
            // below is fixed and does not read this setting.
            if (string.IsNullOrEmpty(Settings.Default.NetzWerkPfad))
            {
                Settings.Default.NetzWerkPfad = "http://localhost:3371";
                Settings.Default.Save();
            }

            // CreateAutomatically asks Nancy to create the URL reservation itself if it is
            // missing.
            hostConfigs = new HostConfiguration
            {
                UrlReservations = new UrlReservations
                {
                    CreateAutomatically = true
                }
            };

            hostUri = new Uri("http://localhost:3371");
            webHost = new NancyHost(hostConfigs, hostUri);
            webHost.Start();
            nancyWeb = new NancyWeb();
            // This subscription keeps the instance reachable from App.GlobalEventClass until
            // Dispose removes it.
            App.GlobalEventClass.NewDataArrived += GlobalEventClass_NewDataArrived;
            _ftp.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
            _ftp.Username = Settings.Default.FtpUser;
            _ftp.Password = Settings.Default.FtpPw;
            _ftp.Hostname = Settings.Default.FtpHost;
            // The worker only runs when StartInitializing executes SetRequireds, so pictures stay
            // off until then.
            _bg.DoWork += Bg_DoWork;
            MyDispatcherTimer.Tick += ShowWerbungBilder;
        }
        /// <summary>
        /// Stops the web host and detaches the handlers so App.GlobalEventClass no longer calls
        /// into this instance.
        /// </summary>
        public void Dispose()
        {
            webHost.Stop();
            _bg.DoWork -= Bg_DoWork;
            MyDispatcherTimer.Tick -= ShowWerbungBilder;
            App.GlobalEventClass.NewDataArrived -= GlobalEventClass_NewDataArrived;
        }
        /// <summary>
        /// Requires an aktivtab element with an integer. A missing node gives a
        /// NullReferenceException, and non-numeric text gives a FormatException. AktivTab is set
        /// first, so 99999 closes the display before any tab is chosen. Codes 34081 to 34086 map to
        /// tabs 1 to 6, 34095 to tab 7, and everything else to tab 0.
        /// </summary>
        public void HandleTabs(XmlDocument doc)
        {
            XmlNode aktTabNode = doc.GetElementsByTagName("aktivtab").Item(0);
            int actTab = int.Parse(aktTabNode.InnerText);
            AktivTab = actTab;
            switch (actTab)
            {
                case 34080:
                    // With exactly one image this asks for 0, but CheckAktivTab still turns 0 into
                    // 4 when pictures are enabled with a positive interval.
                    if (Intern_WerbungsBilderAnzeigen && Intern_MyImageListCount > 1)
                        CheckAktivTab(4);
                    else
                        CheckAktivTab(0);

                    break;
                case 34081:
                    CheckAktivTab(1);
                    break;
                case 34082:
                    CheckAktivTab(2);
                    break;
                case 34083:
                    CheckAktivTab(3);
                    break;
                case 34084:
                    CheckAktivTab(4);
                    break;
                case 34085:
                    CheckAktivTab(5);
                    break;
                case 34086:
                    CheckAktivTab(6);
                    break;
                case 34095:
                    CheckAktivTab(7);
                    break;
                default:
                    CheckAktivTab(0);
                    break;
            }

        }
        private void UploadBon()
        {
            if (string.IsNullOrEmpty(Settings.Default.BonFilePath) || string.IsNullOrEmpty(Settings.Default.FtpHost) || string.IsNullOrEmpty(Settings.Default.FtpUser) || string.IsNullOrEmpty(Settings.Default.FtpPw)) return;
            bool success = _ftp.ConnectOnly();
            if (!success)
                return;

            success = _ftp.LoginAfterConnectOnly();
            if (!success)
            {
                _ftp.Disconnect();
                return;
            }


            if (!string.IsNullOrEmpty(Settings.Default.BonFilePath))
            {
                success = _ftp.ChangeRemoteDir(Settings.Default.BonFilePath.Replace(@"\\", @"\"));
                if (!success)
                {
                    _ftp.Disconnect();
                    return;
                }
            }
        }
        /// <summary>
        /// The sender must be a NancyEvents, otherwise the cast throws. This runs on whichever
        /// thread raises the event.
        /// </summary>
        private void GlobalEventClass_NewDataArrived(object sender, EventArgs e)
        {
            XmlString = ((NancyEvents)sender).MyData;
        }
        /// <summary>
        /// Ends every process whose name contains "SmallDisplay-TS", which can include this one.
        /// AktivTab 99999 uses this overload; the command uses the object overload below.
        /// </summary>
        public void CloseWindow()
        {
            foreach (Process p in Process.GetProcesses())
            {
                if (p.ProcessName.Contains("SmallDisplay-TS"))
                {

                    p.Kill();
                }
            }

        }
        public void CloseWindow(object obj)
        {
            foreach (Process p in Process.GetProcesses())
            {
                if (p.ProcessName.Contains("SmallDisplay-TS"))
                {

                    p.Kill();
                }
            }
        }
        /// <summary>
        /// The interval property must be set before it is copied into the timer. Executing the
        /// command again while the worker is still busy makes RunWorkerAsync throw
        /// InvalidOperationException.
        /// </summary>
        private void SetRequireds(object obj)
        {
            BegruessungImage = Settings.Default.BegruessungsBild;
            Intern_WerbungsBilderAnzeigen = Settings.Default.WerbungsBilderAnzeigen;
            Intern_WerbungsBilderInterval = Settings.Default.WebungsInterval;
            MyDispatcherTimer.Interval = TimeSpan.FromSeconds(Intern_WerbungsBilderInterval);
            _bg.RunWorkerAsync();
        }
        private void ShowSettingsTab(object obj)
        {
            CheckAktivTab(5);
        }
        private void ReadXmlString()
        {
            // Must come first: TotalSumme is accumulated with += below and relies on starting from
            // 0, and _stopReading must be cleared.
            ResetWerte();
            doc.Load(new StringReader(XmlString));
            HandleTabs(doc);
            XmlNode bnNode = doc.GetElementsByTagName("bn").Item(0);
            // "B" shows "Gesamt" and any other text shows "Netto-Gesamt". A missing bn node keeps
            // the previous label.
            if (bnNode != null)
                BruttoNetto = bnNode.InnerText == "B" ? "Gesamt" : "Netto-Gesamt";
            XmlNode artListNode = doc.GetElementsByTagName("vkliste").Item(0);
            // _stopReading is always false here because ResetWerte has just cleared it.
            if (artListNode != null && !_stopReading)
            {
                // Returns from the whole method, so on tab 3 total, bekommen, zuruck and vkart are
                // not read and the sums stay 0.
                if (TabSelIndex == 3) return;
                string valueListe = artListNode.InnerText;
                // The collection is bound to the UI, so it is cleared on the dispatcher thread
                // before being replaced below.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ItemsList.Clear();
                });
                var newItemsList = new ObservableCollection<ItemsClass>();
                ItemsClass itemSel = null;
                // A trailing ';' yields an empty segment, which is skipped.
                var itemsArr = valueListe.Split(';');
                if (itemsArr.Any())
                {
                    for (int i = 0; i < itemsArr.Count(); i++)
                    {
                        var value = itemsArr[i];
                        if (!string.IsNullOrEmpty(value))
                        {
                            // Fields are taken by position 1 to 6 with ':' as the separator. A
                            // field that is not a number throws FormatException and stops the rest
                            // of the message. For example, quantity "2" and price "9,99" give
                            // ArtTotal 19.98.
                            double artStuck = double.Parse(StringHelper.GetWordNum(value, ":", 1), _cultureInfo.NumberFormat);
                            double artVk = double.Parse(StringHelper.GetWordNum(value, ":", 4), _cultureInfo.NumberFormat);
                            itemSel = new ItemsClass
                            {
                                ArtStuck = artStuck,
                                ArtNr = int.Parse(StringHelper.GetWordNum(value, ":", 2), _cultureInfo.NumberFormat),
                                ArtBez = StringHelper.GetWordNum(value, ":", 3),
                                ArtVk = artVk,
                                ArtTextil = StringHelper.GetWordNum(value, ":", 5),
                                ArtMwSt = double.Parse(StringHelper.GetWordNum(value, ":", 6), _cultureInfo.NumberFormat),
                                ArtTotal = (artStuck * artVk)
                            };
                            // Running sum of line totals. The total node below can overwrite it
                            // when AktivTab is 34082 or 34083.
                            TotalSumme += itemSel.ArtTotal;
                            newItemsList.Add(itemSel);
                        }
                    }
                    ItemsListSelected = itemSel;
                }
                ItemsList = newItemsList;
                if (newItemsList.Count > 0)
                {
                    TotalStuckArtikel = newItemsList.Sum(x => x.ArtStuck);
                    TotalArtikel = newItemsList.Count;
                    ItemsListSelected = newItemsList.LastOrDefault();
                    // Stops the picture timer before showing the list, so a later tick cannot move
                    // the display back to tab 4.
                    if (TabSelIndex != 1)
                    {
                        if (MyDispatcherTimer.IsEnabled)
                            MyDispatcherTimer.IsEnabled = false;
                        TabSelIndex = 1;
                    }
                    // Set only when items were read. It makes the vkart block below skip in this
                    // same call.
                    _stopReading = true;
                }
                else
                {
                    TotalStuckArtikel = 0d;
                    TotalArtikel = 0;
                    _stopReading = false;
                }
            }
            XmlNode totalNode = doc.GetElementsByTagName("total").Item(0);
            // Other codes keep the sum of the line totals. '.' is turned into ',' for the German
            // format: "12.50" becomes "12,50", which parses to 12.5.
            if (totalNode != null && (AktivTab == 34083 || AktivTab == 34082))
            {
                TotalSumme = double.Parse(totalNode.InnerText.Replace(".", ","), NumberStyles.Any, _cultureInfo.NumberFormat);
            }
            XmlNode bekommenNode = doc.GetElementsByTagName("bekommen").Item(0);
            if (bekommenNode != null)
            {
                BekommenSumme = double.Parse(bekommenNode.InnerText.Replace(".", ","), NumberStyles.Any, _cultureInfo.NumberFormat);
            }
            XmlNode zuruckNode = doc.GetElementsByTagName("zuruck").Item(0);
            if (zuruckNode != null)
            {
                ZuruckSumme = double.Parse(zuruckNode.InnerText.Replace(".", ","), NumberStyles.Any, _cultureInfo.NumberFormat);
            }
            XmlNode verkArtNode = doc.GetElementsByTagName("vkart").Item(0);
            // Overrides the tab chosen by HandleTabs: "Geschenkgutschein" gives 3, "Barzahlung" or
            // "EC- Kartenzahlung" give 2, and any other value gives 0.
            if (verkArtNode != null && !_stopReading)
            {
                VerkaufsArt = verkArtNode.InnerText;
                switch (VerkaufsArt)
                {
                    case "Geschenkgutschein":
                        CheckAktivTab(3);
                        break;
                    case "Barzahlung":
                    case "EC- Kartenzahlung":
                        CheckAktivTab(2);
                        break;
                    default:
                        CheckAktivTab(0);
                        break;
                }
            }
        }
        /// <summary>
        /// Leaves ItemsList, VerkaufsArt and BruttoNetto as they are; only the sums and
        /// _stopReading are reset.
        /// </summary>
        private void ResetWerte()
        {
            BekommenSumme = 0d;
            TotalSumme = 0d;
            TotalStuckArtikel = 0d;
            TotalArtikel = 0;
            ZuruckSumme = 0d;
            _stopReading = false;
        }
        /// <summary>
        /// Switches to the picture tab only from code 34080. Then it picks an image: none when the
        /// interval is 0 or the list is null, the only entry for one image, or a random index
        /// otherwise. With 3 images, Next(0, 3) returns 0, 1 or 2.
        /// </summary>
        private void ShowWerbungBilder(object sender, EventArgs e)
        {
            if (!MyDispatcherTimer.IsEnabled)
                return;
            if (TabSelIndex is not 4 && Intern_WerbungsBilderAnzeigen && AktivTab == 34080)
            {
                AktivTab = 34084;
                TabSelIndex = 4;
            }
            if (Intern_WerbungsBilderInterval == 0 || MyImageList is null)
            {
                AktWerbungImage = null;
            }
            else if (Intern_MyImageListCount == 1 && !(Intern_WerbungsBilderInterval < 1))
            {
                AktWerbungImage = MyImageList[0];
            }
            else if (Intern_MyImageListCount > 1 && !(Intern_WerbungsBilderInterval < 1))
            {
                AktWerbungImage = MyImageList[_random.Next(0, Intern_MyImageListCount)];
            }
            else
            {
                AktWerbungImage = null;
            }

        }
        /// <summary>
        /// Static, so one XmlDocument is shared by every instance and reloaded by each
        /// ReadXmlString call.
        /// </summary>
        static readonly XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Runs on the worker thread. Case by case: a missing folder is created and pictures are
        /// turned off and saved. Pictures switched off zero the interval. A zero interval turns
        /// pictures off in memory only. Otherwise the images are listed; none found turns
        /// everything off and saves, while one or more enable the timer and select tab 4.
        /// </summary>
        private void Bg_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!Directory.Exists(_myStartUpPath + "\\Werbung"))
            {
                Directory.CreateDirectory(_myStartUpPath + "\\Werbung");
                Intern_WerbungsBilderAnzeigen = false;
                Intern_WerbungsBilderInterval = 0;
                Settings.Default.WerbungsBilderAnzeigen = false;
                Settings.Default.WebungsInterval = 0;
                Settings.Default.Save();
                MyDispatcherTimer.IsEnabled = false;
            }
            else
            {
                if (!Settings.Default.WerbungsBilderAnzeigen)
                {
                    Intern_WerbungsBilderInterval = 0;
                    Settings.Default.WebungsInterval = 0;
                    Settings.Default.Save();
                }
                else if (Settings.Default.WebungsInterval == 0)
                {
                    Intern_WerbungsBilderAnzeigen = false;
                    Intern_WerbungsBilderInterval = 0;
                }
                else
                {
                    MyImageList = new List<string>();

                    // Matches the whole path ending in one of the listed extensions, ignoring
                    // case: "a.PNG" is kept, "a.webp" is not.
                    var files = Directory.GetFiles(_myStartUpPath + "\\Werbung").Where(f => System.Text.RegularExpressions.Regex.IsMatch(f, @"^.+\.(jpg|jpeg|bmp|gif|png|tif|tiff)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                    foreach (var item in files)
                    {
                        MyImageList.Add(item);
                    }
                    Intern_MyImageListCount = MyImageList.Count();
                    if (Intern_MyImageListCount == 0)
                    {
                        MyDispatcherTimer.IsEnabled = false;
                        Intern_WerbungsBilderAnzeigen = false;
                        Intern_WerbungsBilderInterval = 0;
                        Settings.Default.WerbungsBilderAnzeigen = false;
                        Settings.Default.WebungsInterval = 0;
                        Settings.Default.Save();
                    }
                    else
                    {
                        MyDispatcherTimer.IsEnabled = true;
                        TabSelIndex = 4;
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when the index changes. Tabs 0 and 4 are folded together: the result is 4 when
        /// pictures are on with a positive interval, otherwise 0. For example, CheckAktivTab(4)
        /// with pictures off leaves tab 0 selected.
        /// </summary>
        void CheckAktivTab(int tabIndex)
        {
            if (TabSelIndex != tabIndex)
            {
                TabSelIndex = tabIndex;
                RaisePropertiesChanged("TabSelIndex");
                if (tabIndex == 0 || tabIndex == 4)
                {
                    if (Intern_WerbungsBilderAnzeigen && Intern_WerbungsBilderInterval > 0)
                        TabSelIndex = 4;
                    else
                        TabSelIndex = 0;
                }
            }
        }

    }

}
