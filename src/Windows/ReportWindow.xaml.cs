/*
 * Builds a printable report of the current collection's goals, grouped under one heading per area,
 * inside a flow document shown in a document viewer. The constructor creates one ReportRow per
 * area, all enabled. Window_Loaded then syncs the buttons and checkboxes with the ReportSettings
 * held in App.Data and builds the report. Every checkbox, toggle or window-state change writes its
 * setting and calls ViewReport, which clears and rebuilds the whole document. Printing briefly
 * switches the document to page geometry from the print dialog and restores the screen layout
 * afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using TaskOrganizer;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.Windows
{
    /// <summary>
    /// Логика взаимодействия для ReportWindow.xaml
    /// </summary>
    public partial class ReportWindow : Window
    {
        // Макрос перевода строки
        static string _L(string _l) { return _l; }
        //
        public App theApp { get { return (App)App.Current; } }
        //
        ObservableCollection<ReportRow> _list_objects = new ObservableCollection<ReportRow>();
        //
        DispatcherTimer timer = new DispatcherTimer();
        //
        public ReportWindow()
        {
            InitializeComponent();
            //
            foreach (Area item in theApp.Data.Areas)
            {
                // Rows follow the order of Data.Areas, and that fixes the order of the area
                // sections in the report; every area starts enabled.
                _list_objects.Add(new ReportRow
                {
                    area = item,
                    isEnable = true,
                    objectName = item.name
                });
            }
        }



        /// <summary>
        /// Окно загружено
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Syncs the restore and maximize buttons with the current state; this call also runs
            // ViewReport.
            Window_StateChanged(null, null);
            //
            UpdateListObjects();
            //
            UpdateColumnToggles();
            //
            completedCheckBox.IsChecked = !theApp.Data.ReportSettings.ShowCompleted;
            // Both checkboxes show the inverse of their setting. Setting IsChecked can raise the
            // Checked or Unchecked handlers, which write back the same value and rebuild the
            // report.
            titleCheckBox.IsChecked = !theApp.Data.ReportSettings.ShowTitle;
            //
            ViewReport();
        }

        private void window_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape closes the report window.
            if (e.Key == Key.Escape) { Close(); }
        }
        //

        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on its first tick, so each rebuild jumps to the first page only
            // once more.
            timer.Stop();
            documentViewer.FirstPage();
        }

        /// <summary>
        /// Печать
        /// </summary>
        private void buttonPrint_Click(object sender, RoutedEventArgs e)
        {
            // Nothing changes unless the user confirms the print dialog.
            PrintDialog printDlg = new PrintDialog();
            //
            if (printDlg.ShowDialog() == true)
            {
                //
                double pageHeight = document.PageHeight;
                // The screen geometry is saved here so that it can be put back after printing and
                // the viewer keeps its layout.
                double pageWidth = document.PageWidth;
                Thickness thickness = document.PagePadding;
                double columnGap = document.ColumnGap;
                double columnWidth = document.ColumnWidth;
                //
                document.PageHeight = printDlg.PrintableAreaHeight;
                // The page is sized to the printer's printable area instead of the viewer.
                document.PageWidth = printDlg.PrintableAreaWidth;
                document.PagePadding = new Thickness(20);
                document.ColumnGap = 25;
                // Subtracts one gap and both paddings, then splits the rest between the columns.
                // For example, with a 793.7 width, a padding of 20 and two columns: (793.7 - 25 -
                // 40) / 2 = 364.35.
                document.ColumnWidth = (document.PageWidth - document.ColumnGap - document.PagePadding.Left - document.PagePadding.Right) / theApp.Data.ReportSettings.ColumnCount;
                //
                if (Double.NaN == document.ColumnWidth)
                {
                    document.ColumnWidth = (document.PageWidth - 50) / theApp.Data.ReportSettings.ColumnCount;
                }
                //
                printDlg.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, theApp.Data.Collections.First(x => x.collectionId == theApp.Data.CurrentCollectionId).title);
                //
                document.PageHeight = pageHeight;
                // Restores the saved geometry in the same order it was saved.
                document.PageWidth = pageWidth;
                document.PagePadding = thickness;
                document.ColumnGap = columnGap;
                document.ColumnWidth = columnWidth;
            }
        }


        /// <summary>
        /// Rebuilds the report so it matches the isEnable flags of the area rows.
        /// </summary>
        private void areaCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ViewReport();
        }
        /// <summary>
        /// ShowTitle set to true makes ViewReport put the collection name at the top, so checking "Без
        /// заголовка" clears it.
        /// </summary>
        private void titleCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            theApp.Data.ReportSettings.ShowTitle = false;
            // The setting is written before the rebuild because ViewReport reads it.
            ViewReport();
        }
        /// <summary>
        /// Unchecking brings the collection title back at the top of the report.
        /// </summary>
        private void titleCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            theApp.Data.ReportSettings.ShowTitle = true;
            ViewReport();
        }
        /// <summary>
        /// ShowCompleted set to true lets completed goals into the report, so checking
        /// "Скрыть выполненные" clears it.
        /// </summary>
        private void completedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The setting is written before the rebuild because ViewReport filters goals by it.
            theApp.Data.ReportSettings.ShowCompleted = false;
            ViewReport();
        }
        /// <summary>
        /// Unchecking lets completed goals back into the report.
        /// </summary>
        private void completedCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            theApp.Data.ReportSettings.ShowCompleted = true;
            ViewReport();
        }
        /// <summary>
        /// Exactly one of the two toggles ends up checked. Any column count other than 1 checks the
        /// two-column toggle.
        /// </summary>
        private void UpdateColumnToggles()
        {
            if (1 == theApp.Data.ReportSettings.ColumnCount)
            {
                onePageToggle.IsChecked = true;
                twoPageToggle.IsChecked = false;
            }
            else
            {
                onePageToggle.IsChecked = false;
                twoPageToggle.IsChecked = true;
            }
        }
        /// <summary>
        /// Окно: обновление списка объектов
        /// </summary>
        private void UpdateListObjects()
        {
            // Setting ItemsSource to null first makes the list regenerate its items, even though
            // the same collection is assigned again.
            itemList.ItemsSource = null;
            itemList.ItemsSource = _list_objects;
            itemList.DataContext = _list_objects;
        }
        /// <summary>
        /// Отчет: Постороение
        /// </summary>
        private void ViewReport()
        {
            // The column width follows the viewer's current width. For example, an 870-pixel
            // viewer with two columns gives (870 - 70) / 2 = 400.
            double ReportWidth = documentViewer.ActualWidth;
            //
            document.ColumnGap = 25;
            document.ColumnWidth = (ReportWidth - 70) / theApp.Data.ReportSettings.ColumnCount;
            // The document is cleared, so every call builds the report from scratch.
            document.Blocks.Clear();
            //
            foreach (ReportRow item in _list_objects) // Если включен в селекцию
            {
                if (item.isEnable) // Выводим только для выбранных объектов
                {
                    // Each enabled area gets a 16-point heading followed by a 1-pixel black rule.
                    Paragraph pLabel = new Paragraph
                    {
                        FontSize = 16,
                        Foreground = new SolidColorBrush(Colors.Black),
                        FontFamily = new FontFamily("Segoe UI"),
                        Margin = new Thickness(20, 40, 0, 0),
                    };
                    pLabel.Inlines.Add(new Run(item.area.name));
                    //
                    BlockUIContainer pLine = new BlockUIContainer(new Rectangle
                    {
                        Stroke = new SolidColorBrush(Colors.DarkGray),
                        StrokeThickness = 0,
                        Fill = new SolidColorBrush(Colors.Black),
                        Height = 1,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        Width = document.ColumnWidth
                    })
                    { Margin = new Thickness(20, 0, 0, 0) };
                    //
                    document.Blocks.Add(pLabel);
                    document.Blocks.Add(pLine);
                    //
                    foreach (Goal goal in item.area.goals)
                    {

                        // Only goals of the current collection that belong to this area are listed.
                        if (goal.collectionId == theApp.Data.CurrentCollectionId && goal.areaId == item.area.areaId)
                        {
                            //
                            if (theApp.Data.ReportSettings.ShowCompleted || !goal.IsDone)
                            {

                                //
                                Paragraph par = new Paragraph
                                {
                                    FontSize = 13,
                                    Foreground = new SolidColorBrush(Colors.Black),
                                    FontFamily = new FontFamily("Segoe UI"),
                                    Margin = new Thickness(20, 3, 3, 3),
                                };

                                //
                                Image im = new Image();
                                BitmapImage bi3 = new BitmapImage();
                                // UriSource must be set between BeginInit and EndInit for the
                                // bitmap to load it. The pack URIs point to images built into the
                                // application.
                                bi3.BeginInit();
                                // Done goals get the check-ok icon, the rest get
                                // check-no.
                                if (goal.IsDone)
                                {
                                    bi3.UriSource = new Uri("pack://application:,,,/Resources/check-ok.png");
                                }
                                else
                                {
                                    bi3.UriSource = new Uri("pack://application:,,,/Resources/check-no.png");
                                }
                                bi3.EndInit();
                                im.Source = bi3;
                                // The icon is fixed at 14x14 so it sits on the same line as the
                                // 13-point goal text.
                                im.Width = 14;
                                im.Height = 14;
                                im.Margin = new Thickness(2, 2, 2, 2);
                                im.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                                par.Inlines.Add(im);
                                // Centering the run's baseline keeps the text level with the
                                // centered icon.
                                par.Inlines.Add(new Run(_L("- ") + goal.name) { BaselineAlignment = System.Windows.BaselineAlignment.Center });
                                //
                                document.Blocks.Add(par);
                                //
                            }
                        }
                    }
                }
            }
            // The title is built last but inserted at the front, so it heads the document.
            Paragraph pName = new Paragraph
            {
                FontSize = 20,
                Foreground = new SolidColorBrush(Colors.Black),
                FontFamily = new FontFamily("Segoe UI"),
                Margin = new Thickness(0, 40, 0, 0)
            };

            if (theApp.Data.ReportSettings.ShowTitle == true)
            {
                // First throws InvalidOperationException if no collection has CurrentCollectionId.
                Run run = new Run(theApp.Data.Collections.First(x => x.collectionId == theApp.Data.CurrentCollectionId).title);
                pName.Inlines.Add(run);
                // When no area is enabled, the document is empty and FirstBlock is null, so the
                // title is simply appended.
                if (document.Blocks.FirstBlock == null)
                {
                    document.Blocks.Add(pName);
                }
                else
                {
                    document.Blocks.InsertBefore(document.Blocks.FirstBlock, pName);
                }
            }

            // Jumps to the first page now, and timer_Tick does it once more 500 ms later.
            documentViewer.FirstPage();
            // The handler is taken off first, so each rebuild leaves it subscribed once.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Tick -= new EventHandler(timer_Tick);
            timer.Tick += new EventHandler(timer_Tick);
            // Restarting the timer on each rebuild postpones the pending tick.
            timer.Start();
        }
        /// <summary>
        /// отчет: режим печати объекта
        /// </summary>
        private void ToggleColumnCount()
        {
            // Switches between one and two columns; any value other than 1 becomes 1.
            if (1 == theApp.Data.ReportSettings.ColumnCount)
            {
                theApp.Data.ReportSettings.ColumnCount = 2;
            }
            else
            {
                theApp.Data.ReportSettings.ColumnCount = 1;
            }
            //
            UpdateColumnToggles();
        }
        /// <summary>
        /// The count is toggled before the rebuild because ViewReport divides the column width by
        /// it.
        /// </summary>
        private void columnToggle_Click(object sender, RoutedEventArgs e)
        {
            ToggleColumnCount();
            ViewReport();
        }



        /// <summary>
        /// Кнопка: свернуть окно
        /// </summary>
        private void buttonMinimize_Click(object sender, RoutedEventArgs e)
        {
            // Minimizing raises StateChanged, which also rebuilds the report.
            WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// Кнопка: развернуть окно
        /// </summary>
        private void buttonMaximize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }
        /// <summary>
        /// Кнопка: свернуть в окно
        /// </summary>
        private void buttonRestoreWindows_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Normal;
        }
        /// <summary>
        /// Кнопка: закрыть окно
        /// </summary>
        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// In Normal state only the maximize button is visible. When maximized or minimized, only
        /// the restore button is. The report is then rebuilt because its column width depends on
        /// the viewer's width.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Normal)
            {
                restoreButton.Visibility = Visibility.Collapsed;
                maximizeButton.Visibility = Visibility.Visible;
            }
            else
            {
                restoreButton.Visibility = Visibility.Visible;
                maximizeButton.Visibility = Visibility.Collapsed;
            }
            //
            ViewReport();
        }
    }
}
