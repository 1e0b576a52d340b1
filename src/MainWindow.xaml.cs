/*
 * Builds and drives the main window of a forum-watching desktop app. It loads saved settings into
 * the controls, starts the post poller, puts up a tray icon and checks for updates. AddChip is the
 * entry point for new posts: it turns each post into a clickable chip and files it at the top of
 * one of eight stack panels, four reward-question panels and four custom-board panels, keeping
 * each panel's length capped. The remaining handlers switch pages, clear or mark chips as read,
 * and write user changes straight back through App.Settings.Save, so the settings object is shared
 * state that every settings handler updates.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using MyMCBBS.Classes;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Drawing;
using System.Timers;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using System.Media;

namespace MyMCBBS
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Read from the DataContext in the constructor. It is null if the XAML sets no
        /// MainViewModel there.
        /// </summary>
        private MainViewModel mainViewModel; //宣告一個 mainViewModel 宣告
        private string hello1 = "如果你看到了这条信息，就代表你反编译了我的软件";
        private string hello2 = "我知道如果有人真想看我的代码，那么混淆/加壳都是没用的，所以我就没做了";
        private string hello3 = "我的代码实在垃圾，甚至都还在用MVC架构，见笑了 XD";

        private NotifyIcon notifyIcon;  //通知栏图标
        /// <summary>
        /// Set to true so that the first SelectionChanged event from InternalTimeComboBox is
        /// ignored. Later changes are written to settings.
        /// </summary>
        private bool initialization = true;
        /// <summary>
        /// Kept as a field so that TimeLabel_Loaded can dispose the old timer before making a new
        /// one.
        /// </summary>
        private System.Timers.Timer timeTimer;

        /// <summary>
        /// Frees a GDI object. CustomBlockImage_Loaded uses it to release the bitmap handle that
        /// GetHbitmap returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public MainWindow()
        {
            InitializeComponent();
            // Settings are read before any control is filled in, because every assignment below
            // depends on values loaded from disk.
            mainViewModel = this.DataContext as MainViewModel;
            // This runs before the background task below, which calls ShowBalloonTip on
            // App.NotifyIcon; the icon must exist by then.
            ShowNotifyIcon();
            App.Settings.Load();      //読み込み
            PlaySoundToggleButton.IsChecked = App.Settings.PlaySound;
            SuperModeToggleButton.IsChecked = App.Settings.SuperMode;
            // Setting the index here can raise SelectionChanged. The initialization flag makes
            // that handler skip the save, so loading the saved value does not write it straight
            // back.
            InternalTimeComboBox.SelectedIndex = App.Settings.InternalTimeSelectedIndex;
            foreach (string word in App.Settings.BlockWords)
            {
                BlockWordsList.Items.Add(new ListBoxItem() { Content = word });
            }
            // The loop reads CustomBoards[0] to [3], so CustomBoards must have at least four
            // slots. An empty slot leaves that panel's title as it is in the XAML.
            System.Windows.Controls.Label[] customTitles = { Custom1Title, Custom2Title, Custom3Title, Custom4Title };
            for (int i = 0; i < customTitles.Length; i++)
            {
                if (App.Settings.CustomBoards[i] != null)
                {
                    customTitles[i].Content = App.Settings.CustomBoards[i].BoardName;
                }
            }
            // The poller is created only after settings are loaded, because it runs with the
            // interval and block words read from them.
            App.PostsOperator = new PostsOperator();
            App.PostsOperator.Start();
            // The pauses run on a pool thread so that the window can finish opening. The balloon
            // tip shows about one second after start, and the update messages about half a second
            // after that.
            Task.Run(() =>
            {
                Thread.Sleep(1000);
                App.NotifyIcon.ShowBalloonTip(233);
                Thread.Sleep(500);
                // The update check runs inside Dispatcher.Invoke, so it runs on the UI thread and
                // InfoBar can be touched directly. The window does not respond to input until
                // CheckUpdate returns.
                Dispatcher.Invoke(() =>
                {
                    InfoBar.MessageQueue.Enqueue("欢迎使用！正在检查更新...");
                    switch (Updater.CheckUpdate())
                    {
                        case Updater.UpdateResult.NeedUpdate:
                            InfoBar.MessageQueue.Enqueue("检测到更新 q(≧▽≦q)");
                            break;
                        case Updater.UpdateResult.NoUpdate:
                            InfoBar.MessageQueue.Enqueue("当前已是最新版本 (～￣▽￣)～");
                            break;
                        case Updater.UpdateResult.Failed:
                            InfoBar.MessageQueue.Enqueue("检测更新失败了 (っ °Д °;)っ");
                            break;
                    }
                });
            });
        }

        /// <summary>
        /// Turns one post into a deletable chip and puts it at the top of the panel chosen by part.
        /// A part not listed in the switch gives a chip that is never shown. reward is shown on the
        /// right only when it is non-null, and the tooltip joins poster, title and post time.
        /// </summary>
        internal void AddChip(Part part, string title, string url, string poster, string postTime, int? reward)
        {
            // The starting background is a translucent tint (alpha 40 of 255) that marks the chip
            // as new. The handlers below replace it with light grey.
            var chip = new Chip
            {
                Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(40, 150, 0xfa, 50)),
                Margin = new Thickness(4),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                IsDeletable = true,
                Opacity = 1
            };

            // A click marks the chip as read: grey background and opacity 0.6. It then opens the
            // post's address.
            chip.Click += (s, e) =>
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xf0, 0xf0, 0xf0));
                chip.Opacity = 0.6;
                Web.OpenPage(url);
            };

            // Hovering marks the chip as seen after 100 ms, without the faded opacity that a click
            // gives. The wait runs on a pool thread, and the brush is set back on the UI thread.
            chip.MouseEnter += (s, e) => Task.Run(() =>
            {
                Thread.Sleep(100);
                Dispatcher.Invoke(() =>
                {
                    chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xf0, 0xf0, 0xf0));
                });
            });

            // Whether or not the user interacts, a chip loses its new-post tint 15 seconds after
            // it first loads. Loaded can fire again if the chip is reattached, which starts
            // another timer.
            chip.Loaded += (s, e) => Task.Run(() =>
            {
                Thread.Sleep(15 * 1000);
                Dispatcher.Invoke(() =>
                {
                    chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xf0, 0xf0, 0xf0));
                });
            });

            chip.ToolTip = poster + ": " + title + " " + postTime;

            if (reward != null)
            {
                // DockPanel gives the last child the remaining space. The reward label is docked
                // right and added first, so the title fills the rest.
                var dockPanel = new System.Windows.Controls.DockPanel();
                var rewardLabel = new System.Windows.Controls.Label
                {
                    Content = reward,
                    Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0xEF, 0x6E, 0x53)),
                    FontWeight = FontWeights.Medium
                };
                var titleLabel = new System.Windows.Controls.Label
                {
                    Content = title
                };

                DockPanel.SetDock(rewardLabel, Dock.Right);
                dockPanel.Children.Add(rewardLabel);
                dockPanel.Children.Add(titleLabel);
                chip.Content = dockPanel;
            }
            else
            {
                var titleLabel = new System.Windows.Controls.Label
                {
                    Content = title
                };
                chip.Content = titleLabel;
            }

            // Each case wires up a local delete handler that captures this chip. Deleting it
            // removes only this chip from the panel it was put in.
            switch (part)
            {
                case Part.Vanilla:
                    chip.DeleteClick += Chip_VanillaQA_DeleteClick;
                    AddChipToStackPanel(chip, ref VanillaQA);
                    break;
                case Part.Mod:
                    chip.DeleteClick += Chip_ModQA_DeleteClick;
                    AddChipToStackPanel(chip, ref ModQA);
                    break;
                case Part.Online:
                    chip.DeleteClick += Chip_OnlineQA_DeleteClick;
                    AddChipToStackPanel(chip, ref OnlineQA);
                    break;
                case Part.Periphery:
                    chip.DeleteClick += Chip_PeripheryQA_DeleteClick;
                    AddChipToStackPanel(chip, ref PeripheryQA);
                    break;
                case Part.Custom1:
                    chip.DeleteClick += Chip_Custom1_DeleteClick;
                    AddChipToStackPanel(chip, ref Custom1);
                    break;
                case Part.Custom2:
                    chip.DeleteClick += Chip_Custom2_DeleteClick;
                    AddChipToStackPanel(chip, ref Custom2);
                    break;
                case Part.Custom3:
                    chip.DeleteClick += Chip_Custom3_DeleteClick;
                    AddChipToStackPanel(chip, ref Custom3);
                    break;
                case Part.Custom4:
                    chip.DeleteClick += Chip_Custom4_DeleteClick;
                    AddChipToStackPanel(chip, ref Custom4);
                    break;
            }

            // These four checks run on every call, whatever part was added. Take a panel with 9
            // chips: adding one makes 10, and the bottom (oldest) chip is removed, leaving 9. A QA
            // panel filled only through this method stays at nine chips at most.
            if (VanillaQA.Children.Count >= 10)
            {
                VanillaQA.Children.RemoveAt(VanillaQA.Children.Count - 1);
            }

            if (ModQA.Children.Count >= 10)
            {
                ModQA.Children.RemoveAt(ModQA.Children.Count - 1);
            }

            if (OnlineQA.Children.Count >= 10)
            {
                OnlineQA.Children.RemoveAt(OnlineQA.Children.Count - 1);
            }

            if (PeripheryQA.Children.Count >= 10)
            {
                PeripheryQA.Children.RemoveAt(PeripheryQA.Children.Count - 1);
            }

            void Chip_VanillaQA_DeleteClick(object sender, RoutedEventArgs e)
            {
                VanillaQA.Children.Remove(chip);
            }

            void Chip_ModQA_DeleteClick(object sender, RoutedEventArgs e)
            {
                ModQA.Children.Remove(chip);
            }

            void Chip_OnlineQA_DeleteClick(object sender, RoutedEventArgs e)
            {
                OnlineQA.Children.Remove(chip);
            }

            void Chip_PeripheryQA_DeleteClick(object sender, RoutedEventArgs e)
            {
                PeripheryQA.Children.Remove(chip);
            }

            void Chip_Custom1_DeleteClick(object sender, RoutedEventArgs e)
            {
                Custom1.Children.Remove(chip);
            }

            void Chip_Custom2_DeleteClick(object sender, RoutedEventArgs e)
            {
                Custom2.Children.Remove(chip);
            }

            void Chip_Custom3_DeleteClick(object sender, RoutedEventArgs e)
            {
                Custom3.Children.Remove(chip);
            }

            void Chip_Custom4_DeleteClick(object sender, RoutedEventArgs e)
            {
                Custom4.Children.Remove(chip);
            }

            // New chips go at index 0, so the newest post is on top. When the count passes 15 the
            // bottom chip is dropped, which caps the custom panels at 15. The QA panels are
            // trimmed further by the checks above.
            void AddChipToStackPanel(Chip chipToAdd, ref StackPanel stackPanel)
            {
                stackPanel.Children.Insert(0, chipToAdd);
                if (stackPanel.Children.Count > 15)
                {
                    stackPanel.Children.RemoveAt(stackPanel.Children.Count - 1);
                }
            }
        }

        #region 右下角图标

        /// <summary>
        /// Creates the tray icon on App.NotifyIcon, so other code can reach it through App. The
        /// icon image is taken from the running executable, so it matches the program's own icon.
        /// </summary>
        private void ShowNotifyIcon()
        {
            App.NotifyIcon = new System.Windows.Forms.NotifyIcon
            {
                BalloonTipIcon = ToolTipIcon.Info,
                BalloonTipTitle = "MyMCBBSS",
                BalloonTipText = "欢迎使用 MyMCBBSS~",
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath),
                Visible = true                           //设置是否显示图标
            };

            //添加鼠标双击图标事件
            App.NotifyIcon.DoubleClick += (object sender, EventArgs e) => Show();

            //打开右键菜单
            App.NotifyIcon.Click += (object sender, EventArgs e) =>
            {
                // Click fires for both buttons, so the right button is checked before opening the
                // menu. The main window is activated after opening so that Window_Deactivated can
                // close the menu once focus moves elsewhere.
                if ((e as System.Windows.Forms.MouseEventArgs).Button == System.Windows.Forms.MouseButtons.Right)
                {
                    (this.FindResource("NotifyIconMenu") as System.Windows.Controls.ContextMenu).IsOpen = true;
                    System.Windows.Application.Current.MainWindow.Activate();
                }
            };
        }
        #endregion

        #region 托盘右键菜单
        /// <summary>
        /// Runs when the window loses focus. It closes the tray menu that the tray icon's
        /// right-click handler opened.
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            //隐藏托盘右键菜单
            (this.FindResource("NotifyIconMenu") as System.Windows.Controls.ContextMenu).IsOpen = false;
        }

        /// <summary>
        /// Hides the tray icon when the window closes, so the icon does not stay behind after the
        /// process exits.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            App.NotifyIcon.Visible = false;
        }

        //退出菜单
        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            // Every other window is closed first, and this one last.
            foreach (Window item in System.Windows.Application.Current.Windows)
            {
                if (item != this)
                {
                    item.Close();
                }
            }
            this.Close();
        }

        //显示设置菜单
        private void ShowSettings_Click(object sender, RoutedEventArgs e)
        {
            // Only the page index is changed; Title keeps its text, unlike SettingsButton_Click.
            // Index 2 is the settings page.
            this.Show();
            Transitioner.SelectedIndex = 2;
        }

        //显示主窗口
        private void ShowMainWindow_Click(object sender, RoutedEventArgs e)
        {
            Show();
        }

        //隐藏主窗口
        private void HideMainWindow_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
        #endregion

        #region 标题栏
        /// <summary>
        /// Lets the window be dragged by its title bar. DragMove throws InvalidOperationException
        /// unless the left button is down, so any such failure is ignored.
        /// </summary>
        private void ColorZone_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                try
                {
                    this.DragMove();
                }
                catch
                {

                }
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Same as Exit_Click: every other window is closed first, and this one last.
            foreach (Window item in System.Windows.Application.Current.Windows)
            {
                if (item != this)
                {
                    item.Close();
                }
            }
            this.Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            // The minimize button hides the window rather than minimizing it. The window comes
            // back from the tray by a double-click or the tray menu.
            this.Hide();
        }
        #endregion
        #region 切换主窗口内容
        /// <summary>
        /// The Transitioner pages are 0 for rewards, 1 for custom boards and 2 for settings. Each
        /// button also closes the left drawer and sets the title to match.
        /// </summary>
        private void QAButton_Click(object sender, RoutedEventArgs e)
        {
            Title.Content = "MyMCBBS - 悬赏";
            DrawerHost.IsLeftDrawerOpen = false;
            Transitioner.SelectedIndex = 0;
        }

        private void RepliesButton_Click(object sender, RoutedEventArgs e)
        {
            Title.Content = "MyMCBBS - 自定版块抓取";
            DrawerHost.IsLeftDrawerOpen = false;
            Transitioner.SelectedIndex = 1;
        }

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            Title.Content = "MyMCBBS - 设置";
            DrawerHost.IsLeftDrawerOpen = false;
            Transitioner.SelectedIndex = 2;
        }
        #endregion

        #region 悬赏

        #region 原版问题
        /// <summary>
        /// Removes only the chips on screen. Whatever PostsOperator keeps is left as it is.
        /// </summary>
        private void VanillaQAClear_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
            VanillaQA.Children.Clear();
        }
        #endregion

        #region 联机问题
        private void OnlineQAClear_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
            OnlineQA.Children.Clear();
        }
        #endregion

        #region Mod问题
        private void ModQAClear_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
            ModQA.Children.Clear();
        }
        #endregion

        #region 外设问题
        private void PeripheryQAClear_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
            PeripheryQA.Children.Clear();
        }
        #endregion

        #region 全部清除
        /// <summary>
        /// Clears only the four reward-question panels. The custom-board panels have their own
        /// clear-all button.
        /// </summary>
        private void ClearAllButton_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
            VanillaQA.Children.Clear();
            OnlineQA.Children.Clear();
            ModQA.Children.Clear();
            PeripheryQA.Children.Clear();
        }

        /// <summary>
        /// Gives each chip a nearly clear background (alpha 7) and opacity 0.6, the same opacity a
        /// click gives. The foreach casts every child to Chip, so each panel must hold only chips.
        /// </summary>
        private void ReadAllButton_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已将所有帖子标为已读 （￣︶￣）↗　");
            foreach (Chip chip in VanillaQA.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
            foreach (Chip chip in OnlineQA.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
            foreach (Chip chip in ModQA.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
            foreach (Chip chip in PeripheryQA.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
        }

        #endregion
        #endregion

        #region 设置
        /// <summary>
        /// Each time the label loads the previous timer is disposed and a new one made. "hh" gives 12-hour
        /// time with no AM/PM, so for example 15:04:05 shows as 03:04:05.
        /// </summary>
        private void TimeLabel_Loaded(object sender, RoutedEventArgs e)
        {
            timeTimer?.Dispose();
            timeTimer = new System.Timers.Timer(1000);
            // Elapsed fires on a pool thread, so the labels are updated through the Dispatcher.
            // The time and date are each written to two pairs of labels.
            timeTimer.Elapsed += (s, ex) =>
            {
                Dispatcher.Invoke(() =>
                {
                    TimeLabel.Content = DateTime.Now.ToString("hh:mm:ss");
                    CBTimeLable.Content = DateTime.Now.ToString("hh:mm:ss");
                    DateLable.Content = DateTime.Now.ToString("yyyy/MM/dd");
                    CBDateLable.Content = DateTime.Now.ToString("yyyy/MM/dd");
                });
            };
            timeTimer.Start();
        }

        /// <summary>
        /// The shortcut lives in the user's Startup folder and is named after ProductName.
        /// Unchecking deletes it; FileInfo.Delete does not throw if the file is missing.
        /// </summary>
        private void AutoStartToggleButton_Click(object sender, RoutedEventArgs e)
        {
            if (AutoStartToggleButton.IsChecked == false)
            {
                FileInfo f = new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.Startup) + @"\" + System.Windows.Forms.Application.ProductName + ".lnk");
                f.Delete();
            }
            else
            {
                WshShell shell = new WshShell();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Startup) + @"\" + System.Windows.Forms.Application.ProductName + ".lnk");   //启动文件夹快捷方式地址
                shortcut.TargetPath = System.Windows.Forms.Application.ExecutablePath;  //源文件地址
                // The working directory is the one the app was started in, which may not be the
                // folder that holds the executable.
                shortcut.WorkingDirectory = Environment.CurrentDirectory; //源文件目录
                // A WSH window style of 1 starts the program in a normal window.
                shortcut.WindowStyle = 1;
                shortcut.Description = System.Windows.Forms.Application.ProductName + "_lnk";
                shortcut.Save();
            }
        }

        #region 屏蔽词

        private void DelletBlockWordButton_Click(object sender, RoutedEventArgs e)
        {
            // The loop runs backwards because removing an item from Items also drops it from
            // SelectedItems. A forward index would skip entries.
            for (int i = BlockWordsList.SelectedItems.Count - 1; i >= 0; i--)
            {
                object item = BlockWordsList.SelectedItems[i];
                // Removes the word from the settings list by its text. If the same word was added
                // twice, the setting drops one copy for each selected entry.
                App.Settings.BlockWords.Remove(((ListBoxItem)item).Content as string);
                BlockWordsList.Items.Remove(item);
            }

            App.Settings.Save();
        }

        /// <summary>
        /// The delete button is enabled only while at least one word is selected.
        /// </summary>
        private void BlockWordsList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (BlockWordsList.SelectedItems.Count > 0)
            {
                DelletBlockWordButton.IsEnabled = true;
            }
            else
            {
                DelletBlockWordButton.IsEnabled = false;
            }
        }

        private void BlockWordInputTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Return adds a word, and whitespace-only input is ignored. The stored word is
            // the untrimmed text, and duplicates are allowed.
            if(e.Key == System.Windows.Input.Key.Return && BlockWordInputTextBox.Text.Trim() != string.Empty)
            {
                App.Settings.BlockWords.Add(BlockWordInputTextBox.Text);
                App.Settings.Save();
                BlockWordsList.Items.Add(new ListBoxItem()
                {
                    Content = BlockWordInputTextBox.Text
                });
                BlockWordInputTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Does the same as pressing Return in the input box: it adds the untrimmed word, saves,
        /// and clears the box.
        /// </summary>
        private void AddBlockWordButton_Click(object sender, RoutedEventArgs e)
        {
            if (BlockWordInputTextBox.Text.Trim() != string.Empty)
            {
                App.Settings.BlockWords.Add(BlockWordInputTextBox.Text);
                App.Settings.Save();
                BlockWordsList.Items.Add(new ListBoxItem()
                {
                    Content = BlockWordInputTextBox.Text
                });
                BlockWordInputTextBox.Text = string.Empty;
            }
        }
        #endregion

#pragma warning disable IDE1006 // 命名样式
        private void SuperModeToggleButton_Click(object sender, RoutedEventArgs e)
#pragma warning restore IDE1006 // 命名样式
        {
            // IsChecked is nullable, so null (indeterminate) is stored as false, the same as
            // unchecked.
            if (SuperModeToggleButton.IsChecked == true)
            {
                App.Settings.SuperMode = true;
            }
            else
            {
                App.Settings.SuperMode = false;
            }
            App.Settings.Save();
        }

        private void PlaySoundToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as SuperMode: only true turns the option on, and the change is saved
            // straight away.
            if (PlaySoundToggleButton.IsChecked == true)
            {
                App.Settings.PlaySound = true;
            }
            else
            {
                App.Settings.PlaySound = false;
            }
            App.Settings.Save();
        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Web.OpenPage(@"https://donate.example/@author");
        }

        /// <summary>
        /// Each item's Content must be a number of seconds, which is multiplied by 1000 to give
        /// milliseconds. For example, "30" becomes 30000. The parse uses the current culture and
        /// throws if the text is not numeric. The selected index is stored too, so the constructor
        /// can restore it.
        /// </summary>
        private void InternalTimeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (initialization == false)
            {
                App.Settings.TimerInternal = Convert.ToDouble((InternalTimeComboBox.SelectedItem as ComboBoxItem).Content.ToString()) * 1000;
                App.Settings.InternalTimeSelectedIndex = InternalTimeComboBox.SelectedIndex;
                App.Settings.Save();
            }
            // After the first event has been skipped, the flag stays false and every later change
            // is saved.
            initialization = false;
        }
        #endregion

        #region 自定版块
        private void Custom1SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Names shorter than two characters are ignored without a message, and settings are
            // not saved.
            if(Custom1TitleTextBox.Text.Length < 2)
            {
                return;
            }
            else
            {
                try
                {
                    // The panel is emptied because its chips came from the previous board. Slot 0
                    // of CustomBoards belongs to the Custom1 panel.
                    Custom1.Children.Clear();
                    App.Settings.CustomBoards[0] = new CustomBoard()
                    {
                        BoardName = Custom1TitleTextBox.Text,
                        Part = Part.Custom1
                    };
                    Custom1Title.Content = Custom1TitleTextBox.Text;
                }
                catch
                {
                    InfoBar.MessageQueue.Enqueue($"你是不是填错了什么？");
                }
                // This reminder is queued every time the save path runs, even after the error
                // message above.
                InfoBar.MessageQueue.Enqueue($"注意别填错了哦~");
            }
            App.Settings.Save();
        }

        private void Custom1Clear_Click(object sender, RoutedEventArgs e)
        {
            Custom1.Children.Clear();
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
        }

        /// <summary>
        /// Same as Custom1SaveButton_Click, but uses slot 1 and the Custom2 panel.
        /// </summary>
        private void Custom2SaveButton_Click(object sender, RoutedEventArgs e)
        {
            if (Custom2TitleTextBox.Text.Length < 2)
            {
                return;  
            }
            else
            {
                try
                {
                    Custom2.Children.Clear();
                    App.Settings.CustomBoards[1] = new CustomBoard()
                    {
                        BoardName = Custom2TitleTextBox.Text,
                        Part = Part.Custom2
                    };
                    Custom2Title.Content = Custom2TitleTextBox.Text;
                }
                catch
                {
                    InfoBar.MessageQueue.Enqueue($"你是不是填错了什么？");
                }
                InfoBar.MessageQueue.Enqueue($"注意别填错了哦~");
            }
            App.Settings.Save();
        }

        private void Custom2Clear_Click(object sender, RoutedEventArgs e)
        {
            Custom2.Children.Clear();
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
        }

        /// <summary>
        /// Same as Custom1SaveButton_Click, but uses slot 2 and the Custom3 panel.
        /// </summary>
        private void Custom3SaveButton_Click(object sender, RoutedEventArgs e)
        {
            if (Custom3TitleTextBox.Text.Length < 2)
            {
                return;
            }
            else
            {
                try
                {
                    Custom3.Children.Clear();
                    App.Settings.CustomBoards[2] = new CustomBoard()
                    {
                        BoardName = Custom3TitleTextBox.Text,
                        Part = Part.Custom3
                    };
                    Custom3Title.Content = Custom3TitleTextBox.Text;
                }
                catch
                {
                    InfoBar.MessageQueue.Enqueue($"你是不是填错了什么？");
                }
                InfoBar.MessageQueue.Enqueue($"注意别填错了哦~");
            }
            App.Settings.Save();
        }

        private void Custom3Clear_Click(object sender, RoutedEventArgs e)
        {
            Custom3.Children.Clear();
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
        }

        /// <summary>
        /// Same as Custom1SaveButton_Click, but uses slot 3 and the Custom4 panel.
        /// </summary>
        private void Custom4SaveButton_Click(object sender, RoutedEventArgs e)
        {
            if (Custom4TitleTextBox.Text.Length < 2)
            {
                return;
            }
            else
            {
                try
                {
                    Custom4.Children.Clear();
                    App.Settings.CustomBoards[3] = new CustomBoard()
                    {
                        BoardName = Custom4TitleTextBox.Text,
                        Part = Part.Custom4
                    };
                    Custom4Title.Content = Custom4TitleTextBox.Text;
                }
                catch
                {
                    InfoBar.MessageQueue.Enqueue($"你是不是填错了什么？");
                }
                InfoBar.MessageQueue.Enqueue($"注意别填错了哦~");
            }
            App.Settings.Save();
        }

        private void Custom4Clear_Click(object sender, RoutedEventArgs e)
        {
            Custom4.Children.Clear();
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
        }

        /// <summary>
        /// Clears only the four custom panels. The reward panels have their own clear-all button.
        /// </summary>
        private void CustomBlockClearAllButton_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已清除 （￣︶￣）↗　");
            Custom1.Children.Clear();
            Custom2.Children.Clear();
            Custom3.Children.Clear();
            Custom4.Children.Clear();
        }


        /// <summary>
        /// Uses the same read style as ReadAllButton_Click. Each custom panel must hold only Chip
        /// children.
        /// </summary>
        private void CustomBlockReadAllButton_Click(object sender, RoutedEventArgs e)
        {
            InfoBar.MessageQueue.Enqueue("已将所有帖子标为已读 （￣︶￣）↗　");
            foreach (Chip chip in Custom1.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
            foreach (Chip chip in Custom2.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
            foreach (Chip chip in Custom3.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
            foreach (Chip chip in Custom4.Children)
            {
                chip.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(7, 0, 0, 0));
                chip.Opacity = 0.6;
            }
        }

        #region 那个 1 和 2
        /// <summary>
        /// Each time the image loads, it picks one of two resource bitmaps with equal odds.
        /// rnd.Next(2) returns 0 or 1.
        /// </summary>
        private void CustomBlockImage_Loaded(object sender, RoutedEventArgs e)
        {
            Random rnd = new Random();
            if (rnd.Next(2) == 0)
            {
                // GetHbitmap returns a GDI handle that the caller must free. DeleteObject releases
                // it once the WPF BitmapSource has been built from it.
                IntPtr hBitmap = Properties.Resources._22flap.GetHbitmap();
                CustomBlockImage.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap, IntPtr.Zero, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(hBitmap);
            }
            else
            {
                IntPtr hBitmap = Properties.Resources._33.GetHbitmap();
                CustomBlockImage.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap, IntPtr.Zero, Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(hBitmap);
            }
        }
        #endregion
        #endregion

        #region 工具
        /// <summary>
        /// Each tool button passes one fixed address to Web.OpenPage.
        /// </summary>
        private void MCBBSSearch_Click(object sender, RoutedEventArgs e)
        {
            Web.OpenPage(@"https://www.baidu.com/s?wd=%20site%3Amcbbs.net");
        }

        private void Wiki_Click(object sender, RoutedEventArgs e)
        {
            Web.OpenPage(@"https://wiki.biligame.com/mc/Minecraft_Wiki");
        }

        private void MCMOD_Click(object sender, RoutedEventArgs e)
        {
            Web.OpenPage(@"https://www.mcmod.cn/");
        }
        private void PluginWiki_Click(object sender, RoutedEventArgs e)
        {
            Web.OpenPage(@"http://mineplugin.org/%E9%A6%96%E9%A1%B5");
        }
        #endregion
    }
}
