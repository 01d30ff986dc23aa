/*
 * Code-behind for a WPF page where the user picks a turbocharger from a dropdown, the page shows a
 * matching sub-page in a mini frame, and the user either sets a manual position command (0/50/100
 * buttons or an up-down box) or toggles oscillation. The page keeps no real state of its own:
 * selection text, the loaded sub-page name, the manual command and the sweep flag all live in
 * static fields on other classes, so a new instance of this page can restore them. The constructor
 * fills the dropdown, restores the selection and button colours, then calls VGTUpdateThread to
 * load the sub-page. The static flag VGTPanelFirstUnLoaded keeps the confirmation dialog from
 * showing while the constructor itself sets the selection; the menu button sets it back to true
 * before leaving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Benchtop_Tester.Class_Files;
using System.Threading;

namespace Benchtop_Tester
{
    /// <summary>
    /// Interaction logic for Page_RightView_VGT_Control.xaml
    /// </summary>
    public partial class Page_VGT_Control : Page
    {
        /// <summary>
        /// Static, so it survives across page instances. It starts true, VGTUpdateThread sets it
        /// false, and Button_Menu_Click sets it true again. While it is true, selection changes do
        /// not raise the confirmation dialog.
        /// </summary>
        public static bool VGTPanelFirstUnLoaded = true;
        /// <summary>
        /// Compared against the current dropdown text in Selection and restored into the dropdown
        /// on Cancel. Because it is static, it still holds the last confirmed choice when the page
        /// is built again.
        /// </summary>
        public static string LastSelectionText = "Select Turbocharger"; //Keeps Track Of Last Selction For Removal NoticeBox

        /// <summary>
        /// Page construction. The selection is set while VGTPanelFirstUnLoaded is still true, so
        /// the SelectionChanged event this raises does not open the dialog.
        /// </summary>
        public Page_VGT_Control()
        {
            InitializeComponent();
            // Entries 1 to 21 of TurboComboBoxText are added in order and entry 0 is not added, so
            // dropdown index n holds TurboComboBoxText[n + 1].
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[1]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[2]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[3]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[4]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[5]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[6]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[7]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[8]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[9]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[10]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[11]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[12]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[13]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[14]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[15]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[16]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[17]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[18]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[19]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[20]);
            this.MenuTurboDropDown.Items.Add(Actuator_Selection_Control_Turbo.TurboComboBoxText[21]);

            // With no stored selection, the dropdown falls back to index 19, which from the order
            // above is TurboComboBoxText[20]. Otherwise the stored text is reselected by value, so
            // it must match one of the added strings exactly.
            if ((Actuator_Selection_Control_Turbo.DropdownTurboText == "") || (Actuator_Selection_Control_Turbo.DropdownTurboText == null))
            {
                MenuTurboDropDown.SelectedIndex = 19;
            }
            else
            {
                MenuTurboDropDown.SelectedItem = Actuator_Selection_Control_Turbo.DropdownTurboText;
            }

            //Fill Manual Command Updown Text Box With Last Command Saved In Modbus_Pull Nmodbus Class Variable "Turbo_ManualCommand"
            UpdownManualCommand.Value = Modbus_Pull_Nmodbus4.Turbo_ManualCommand;

            //Update ManualCommand Button Colors Based, One Being Solid Green, The rest being solid Light Gray.
            switch (Modbus_Pull_Nmodbus4.Turbo_ManualCommand)
            {
                // Restores the highlight from the stored command: only the exact values 0, 50 and
                // 100 light a button green. For example, a stored 75 leaves all three buttons
                // gray.
                case 0:
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.Green);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
                    break;
                case 50:
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.Green);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
                    break;
                case 100:
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.Green);
                    break;
                default: //Any command not covered by 0,50, or 100 will default to all LightGray. Prevents any old setting or random setting errors
                         //based on program settings.
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
                    break;
            }

            //Update Oscillate Button Color Between "Enabled-Green and Disabled-LightGray" based on Class Nmodbus value:
            //"Modbus_Pull_Nmodbus4.SweepEnabled"
            if (Modbus_Pull_Nmodbus4.SweepEnabled)
            {
                ButtonOscillate.Background = new SolidColorBrush(Colors.Green);
            }
            else
            {
                ButtonOscillate.Background = new SolidColorBrush(Colors.LightGray);
            }

            // Loads the mini frame for the restored selection and clears the first-load flag, so
            // later user changes to the dropdown go through the confirmation dialog.
            VGTUpdateThread();
        }

        /// <summary>
        /// Ignores selection changes made while the page is still being set up, such as the one
        /// raised by the constructor.
        /// </summary>
        private void MenuTurboDropDown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (VGTPanelFirstUnLoaded != true)
            {
                Selection();
            }
        }

        /// <summary>
        /// Asks the user to confirm a turbocharger change. OK commits the new choice and reloads
        /// the mini frame. Cancel puts the previous choice back in the dropdown.
        /// </summary>
        private void Selection() //NoticeBox to Unplug Adapter From Cable Before Returning To Turbocharger Selection
        {
            // Skipping the prompt when the text equals LastSelectionText prevents a second dialog
            // on the Cancel path. Setting SelectedItem back raises SelectionChanged again, and
            // that nested call finds the texts equal.
            if (Convert.ToString(MenuTurboDropDown.SelectedItem) != LastSelectionText)
            {
                var result = MessageBox.Show("New Turbocharger selection Was Made" + Environment.NewLine +
                                              Environment.NewLine +
                                              "Before Continuing To A Different Turbocharger, Read And Follow The Steps Below." + Environment.NewLine +
                                              Environment.NewLine +
                                              "1) Unplug The Turbocharger Actuator From The Benchtop Tester Turbocharger Adapter." + Environment.NewLine +
                                              Environment.NewLine + "2) Remove The Benchtop Tester Turbocharger Adapter From The Benchtop Tester Extention Cable." + Environment.NewLine +
                                              Environment.NewLine + "3) Click Ok." + Environment.NewLine + Environment.NewLine + "4) Once OK Is Clicked, Connect The Correct Turbo Adapter To The Benchtop Tester Entention Cable)." + Environment.NewLine +
                                              Environment.NewLine + "5) Connect The Turbo Adapter To The Turbocharger Actuator." + Environment.NewLine +
                                              Environment.NewLine +
                                              "Note: Click Ok To Continue From This Screen To The Selected Turbocharger, Or, Click Cancel To Return To Previous Turbocharger.", "New VGT/VNT Selection",
                                              MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                // Only OK and Cancel are handled. Any other result leaves both the dropdown and
                // LastSelectionText unchanged.
                switch (result)
                {
                    case MessageBoxResult.OK:
                        //Store Selected Combo Box Text In String
                        LastSelectionText = MenuTurboDropDown.SelectedItem.ToString();
                        // Updates the stored selection text and the mini frame for the newly
                        // confirmed choice.
                        VGTUpdateThread();
                        break;
                    case MessageBoxResult.Cancel:
                        // Reverts the dropdown to the last confirmed text. This re-enters
                        // Selection through SelectionChanged, and that call returns at the
                        // equality check above.
                        MenuTurboDropDown.SelectedItem = LastSelectionText;
                        break;
                }
            }
        }

        /// <summary>
        /// Despite its name, this method starts no thread. It queues the frame update on the page's
        /// Dispatcher and then, on the calling thread, clears the first-load flag and calls
        /// Updatelabel. Because the dropdown Text is read inside the queued action, it is read only
        /// after the current event handler has returned.
        /// </summary>
        private void VGTUpdateThread()
        {
            Dispatcher.InvokeAsync(() =>
            {
                //*Creates Strings From Actuator Selection Dropdown Selection.*//
                Actuator_Selection_Control_Turbo.DropdownTurboText = MenuTurboDropDown.Text;

                // Matching is by exact display text. A selection not listed here updates
                // DropdownTurboText but leaves the mini frame showing whatever it held before.
                switch (Actuator_Selection_Control_Turbo.DropdownTurboText)
                {
                    case "Cummins Heavy Duty Holset":
                    case "Cummins HE300VG":
                    case "Cummins HE351VE":
                        // App.TurboMiniFrameText records which sub-page is loaded, so a new page
                        // object is created only when the required type changes. Repeated calls
                        // for the same family keep the existing sub-page instance.
                        if (App.TurboMiniFrameText != "Page_HolsetActuatorData")
                        {
                            App.TurboMiniFrameText = "Page_HolsetActuatorData"; //Global Program Varible Stored In App.xaml.cs
                            TurboMiniFrame.Content = new Page_HolsetActuatorData();
                        }
                        break;
                    // This entry shares the blank sub-page with the large group below. Because
                    // both check the same name, switching between them does not recreate the page.
                    case "Detroit Holset":
                        if (App.TurboMiniFrameText != "Page_TurbominiFrame_Blank")
                        {
                            App.TurboMiniFrameText = "Page_TurbominiFrame_Blank"; //Global Program Varible Stored In App.xaml.cs
                            TurboMiniFrame.Content = new Page_TurbominiFrame_Blank();
                        }
                        break;
                    case "Hella Range 1":
                        if (App.TurboMiniFrameText != "Page_TurbominiFrame_HellaRange1")
                        {
                            App.TurboMiniFrameText = "Page_TurbominiFrame_HellaRange1"; //Global Program Varible Stored In App.xaml.cs
                            TurboMiniFrame.Content = new Page_TurbominiFrame_HellaRange1();
                        }
                        break;
                    case "Hella Range 2":
                        if (App.TurboMiniFrameText != "Page_TurbominiFrame_HellaRange2")
                        {
                            App.TurboMiniFrameText = "Page_TurbominiFrame_HellaRange2"; //Global Program Varible Stored In App.xaml.cs
                            TurboMiniFrame.Content = new Page_TurbominiFrame_HellaRange2();
                        }
                        break;
                    // Every turbocharger in this group uses the blank sub-page, so moving between
                    // any two of them leaves the frame untouched.
                    case "Mitsubishi (Hino)":
                    case "Jideco/Mitsuba (Hino)":
                    case "Jideco/Mitsuba (Toyota Coaster)":
                    case "Duramax L5P":
                    case "International/Ford 6.4":
                    case "Detroit DD-5 (2019-Present)":
                    case "Dodge Ram 1500 3.0 (2015-Present)":
                    case "Izuzu IHI RHF55V":
                    case "International DT466 I530":
                    case "Iveco Stralis 2013+":
                    case "International DT466 I313":
                    case "Navistar A26 (2018 +)":
                    case "MAXXFORCE 9 (2005-2010)":
                    case "John Deere Articulator 13.7":
                        if (App.TurboMiniFrameText != "Page_TurbominiFrame_Blank")
                        {
                            App.TurboMiniFrameText = "Page_TurbominiFrame_Blank"; //Global Program Varible Stored In App.xaml.cs
                            TurboMiniFrame.Content = new Page_TurbominiFrame_Blank();
                        }

                        break;

                    // The placeholder text, which is also the initial value of LastSelectionText,
                    // gets its own prompt sub-page.
                    case "Select Turbocharger":
                        if (App.TurboMiniFrameText != "Page_TurbominiFrame_SelectTurbo")
                        {
                            App.TurboMiniFrameText = "Page_TurbominiFrame_SelectTurbo"; //Global Program Varible Stored In App.xaml.cs
                            TurboMiniFrame.Content = new Page_TurbominiFrame_SelectTurbo();
                        }
                        break;

                }
            });

            // This runs right after the frame update is queued, before that update executes, so
            // the flag is already false by the time any later selection event arrives.
            if (VGTPanelFirstUnLoaded == true)
            {
                VGTPanelFirstUnLoaded = false;
            }

            // Called after the frame action is queued, so the label update is queued behind it.
            Updatelabel();
        }

        /// <summary>
        /// Blocks the calling thread (the UI thread when called from this page's handlers) for 100
        /// ms, then queues the label text. Dispatcher actions at the same priority run in queue
        /// order, so the label is built after the frame update queued just before it.
        /// </summary>
        private void Updatelabel()
        {
            Thread.Sleep(100);
            Dispatcher.InvokeAsync(() =>
            {
                //Label Updated With Required Items/Adapters
                TextblockTurboAdapter.Text = "Adapter Part Number: " + Actuator_Selection_Control_Turbo.Turbo_Adapter_Label;
            });
        }

        /// <summary>
        /// Leaves this page for the main page by setting shared navigation flags that MainWindow
        /// reads. No navigation call is made here.
        /// </summary>
        private void Button_Menu_Click(object sender, RoutedEventArgs e)
        {
            //Points User Back To Main PNeumatic Page
            VGTPanelFirstUnLoaded = true;
            // Clearing the loaded-page name matters because a newly built instance of this page
            // starts with an empty mini frame. Without the clear, the name check in
            // VGTUpdateThread could match and skip loading it.
            App.TurboMiniFrameText = "";
            App.ViewPage = "Page_ManuMain"; //Updates Code To Navigate Back To Main Pneumatic Controll Page
            // The next page is taken from App.ViewPage, set on the line above, so that value must
            // be set first.
            MainWindow.SwitchViewPage = true; //Requests New Right/Left View Page
        }
        /// <summary>
        /// Toggles oscillation and clears any manual selection. The up-down box is reset to 0 and
        /// all three preset buttons end gray in either direction of the toggle.
        /// </summary>
        private void ButtonOscillate_Click(object sender, RoutedEventArgs e)
        {
            UpdownManualCommand.Value = 0; //Resets Manual Command Binding
            ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
            ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
            ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);

            // The sweep flag is flipped, and the Oscillate button colour follows it: green when
            // enabled, light gray when disabled.
            if (Modbus_Pull_Nmodbus4.SweepEnabled == true)
            {
                //Oscillate Was Previously Enabled, Disable;
                Modbus_Pull_Nmodbus4.SweepEnabled = false;
                ButtonOscillate.Background = new SolidColorBrush(Colors.LightGray);
            }
            else if (Modbus_Pull_Nmodbus4.SweepEnabled == false)
            {
                //Oscillate Was Previously Disabled, Enable;
                Modbus_Pull_Nmodbus4.SweepEnabled = true;
                ButtonOscillate.Background = new SolidColorBrush(Colors.Green);
            }
        }
        /// <summary>
        /// Each preset button stores its percentage both in the up-down box and in
        /// Turbo_ManualCommand. It highlights only itself and turns oscillation off, so a manual
        /// command and a sweep are never both shown active.
        /// </summary>
        private void ButtonManualCommand_0_Click(object sender, RoutedEventArgs e)
        {
            UpdownManualCommand.Value = 0; //Resets Manual Command Binding
            Modbus_Pull_Nmodbus4.Turbo_ManualCommand = 0;
            ButtonManualCommand_0.Background = new SolidColorBrush(Colors.Green);
            ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
            ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
            Modbus_Pull_Nmodbus4.SweepEnabled = false;
            ButtonOscillate.Background = new SolidColorBrush(Colors.LightGray);
        }
        private void ButtonManualCommand_50_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the 0% button, with 50 stored and the middle button highlighted.
            UpdownManualCommand.Value = 50; //Resets Manual Command Binding
            Modbus_Pull_Nmodbus4.Turbo_ManualCommand = 50;
            ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
            ButtonManualCommand_50.Background = new SolidColorBrush(Colors.Green);
            ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
            Modbus_Pull_Nmodbus4.SweepEnabled = false;
            ButtonOscillate.Background = new SolidColorBrush(Colors.LightGray);
        }
        private void ButtonManualCommand_100_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the 0% button, with 100 stored and the right-hand button
            // highlighted.
            UpdownManualCommand.Value = 100; //Resets Manual Command Binding
            Modbus_Pull_Nmodbus4.Turbo_ManualCommand = 100;
            ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
            ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
            ButtonManualCommand_100.Background = new SolidColorBrush(Colors.Green);
            Modbus_Pull_Nmodbus4.SweepEnabled = false;
            ButtonOscillate.Background = new SolidColorBrush(Colors.LightGray);
        }

        /// <summary>
        /// Runs whenever the up-down value changes, including changes made in code by the preset
        /// buttons. Any manual value therefore switches oscillation off and pushes the new command
        /// to the Modbus classes.
        /// </summary>
        private void UpdownManualCommand_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //Turn Off Oscillate When Manual Command is Entered
            Modbus_Pull_Nmodbus4.SweepEnabled = false;
            // Convert.ToUInt16 throws an OverflowException for a value below 0 or above 65535, so
            // the box's range must stay within those limits.
            Modbus_DataConversion.VGTCMDPOSUpDown = Convert.ToUInt16(UpdownManualCommand.Value); //Converts Requested Value To UInto16 Data Type
            ButtonOscillate.Background = new SolidColorBrush(Colors.LightGray);
            // The same converted value is kept in Turbo_ManualCommand, which the constructor reads
            // to restore the box and button highlight on the next visit.
            Modbus_Pull_Nmodbus4.Turbo_ManualCommand = Convert.ToUInt16(UpdownManualCommand.Value); //Valve Position %, converted to UInt16, stored

            // The switch tests the box's own value, so only exactly 0, 50 or 100 lights a preset
            // button green. For example, 25 leaves all three gray.
            switch (UpdownManualCommand.Value) //Highlights Buttons For 0%, 50%, 100%
            {
                case 0:
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.Green);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
                    break;
                case 50:
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.Green);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
                    break;
                case 100:
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.Green);
                    break;
                default: //Any command not covered by 0,50, or 100 will default to all LightGray.
                    ButtonManualCommand_0.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_50.Background = new SolidColorBrush(Colors.LightGray);
                    ButtonManualCommand_100.Background = new SolidColorBrush(Colors.LightGray);
                    break;
            }
        }
    }
}
