#pragma warning disable 1591

namespace TaskOrganizer.Controls {
    
    
    /// <summary>
    /// TaskRowControl
    /// </summary>
    public class TaskRowControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 26 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.TextBlock TitleLabel;
        
        #line default
        #line hidden
        
        
        #line 27 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.TextBox TitleEditBox;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.TextBlock PriorityLabel;
        
        #line default
        #line hidden
        
        
        #line 32 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.MenuItem HighPriorityItem;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.MenuItem MediumPriorityItem;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.MenuItem LowPriorityItem;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
        internal System.Windows.Controls.Button DeleteButton;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public event System.EventHandler<TaskOrganizer.Controls.TaskRowControl> OnTabPressed;
        
        public event System.EventHandler<TaskOrganizer.Controls.TaskRowControl> OnEnterPressed;
        
        public event System.EventHandler<TaskOrganizer.Controls.TaskRowControl> OnChecked;
        
        public TaskOrganizer.App theApp
        {
            get
            {
                return ((TaskOrganizer.App)(System.Windows.Application.Current));
            }
        }
        
        public TaskRowControl()
        {
            this.InitializeComponent();
        }
        private void TitleLabel_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount >= 2)
            {
                this.BeginEdit();
            }
        }
        
        public void BeginEdit()
        {
            TitleEditBox.Text = TitleLabel.Text;
            TitleLabel.Visibility = System.Windows.Visibility.Hidden;
            TitleEditBox.Visibility = System.Windows.Visibility.Visible;
            var timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = System.TimeSpan.FromMilliseconds(100);
            timer.Start();
            timer.Tick += new System.EventHandler((System.Object sender, System.EventArgs args) => {
                timer.Stop();
                TitleEditBox.Select(0, TitleEditBox.Text.Length);
                TitleEditBox.Focus();
                TitleEditBox.Focus();
            }
            );
        }
        
        private void DoneCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataClasses.Goal goal = this.DataContext as DataClasses.Goal;
            if (goal.IsDone)
                return;
            
            theApp.Data.CompleteGoal(goal, true);
            theApp.CurrentMainWindow.RefreshGoalItems();
        }
        
        private void DoneCheckBox_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            DataClasses.Goal goal = this.DataContext as DataClasses.Goal;
            if (! goal.IsDone)
                return;

            theApp.Data.CompleteGoal(goal, false);
            theApp.CurrentMainWindow.RefreshGoalItems();
        }

        private void DeleteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DataClasses.Goal goal = this.DataContext as DataClasses.Goal;
            theApp.Data.DeleteGoal(goal);

            theApp.CurrentMainWindow.RefreshGoalItems();
        }

        private void PriorityLabel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var tb = sender as System.Windows.Controls.TextBlock;
            if (tb != null && tb.ContextMenu != null)
            {
                tb.ContextMenu.PlacementTarget = this;
                tb.ContextMenu.IsOpen = true;
            }
        }

        #region -> priority
        private void HighPriorityItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DataClasses.Goal goal = this.DataContext as DataClasses.Goal;

            theApp.Data.Database.UpdateGoalField(goal.goalId, "9", "priority");
            goal.Priority = 9;

            theApp.CurrentMainWindow.RefreshGoalItems();
        }

        private void MediumPriorityItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DataClasses.Goal goal = this.DataContext as DataClasses.Goal;

            theApp.Data.Database.UpdateGoalField(goal.goalId, "5", "priority");
            goal.Priority = 5;

            theApp.CurrentMainWindow.RefreshGoalItems();
        }

        private void LowPriorityItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DataClasses.Goal goal = this.DataContext as DataClasses.Goal;

            theApp.Data.Database.UpdateGoalField(goal.goalId, "1", "priority");
            goal.Priority = 1;

            theApp.CurrentMainWindow.RefreshGoalItems();
        }
        #endregion <- priority

        private void TitleEditBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Tab)
            {
                if(System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift)
                    || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)
                    )
                {
                    e.Handled = false;
                    return;

                }
                if (TitleLabel.Text.Trim() != TitleEditBox.Text.Trim())
                {
                    DataClasses.Goal goal = this.DataContext as DataClasses.Goal;

                    theApp.Data.Database.UpdateGoalField(goal.goalId, TitleEditBox.Text.Trim(), "name");
                    TitleLabel.Text = TitleEditBox.Text.Trim();
                }
                TitleLabel.Visibility = System.Windows.Visibility.Visible;
                TitleEditBox.Visibility = System.Windows.Visibility.Hidden;
                if (e.Key == System.Windows.Input.Key.Return)
                {
                    OnEnterPressed.Invoke(this, this);
                }
                else if (e.Key == System.Windows.Input.Key.Tab)
                {
                    OnTabPressed.Invoke(this, this);
                }
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                // The box gets the label's text back first, so losing focus writes nothing.
                TitleEditBox.Text = TitleLabel.Text;
                TitleLabel.Visibility = System.Windows.Visibility.Visible;
                TitleEditBox.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void TitleEditBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (TitleLabel.Text.Trim() != TitleEditBox.Text.Trim())
            {
                DataClasses.Goal goal = this.DataContext as DataClasses.Goal;

                theApp.Data.Database.UpdateGoalField(goal.goalId, TitleEditBox.Text.Trim(), "name");
                TitleLabel.Text = TitleEditBox.Text.Trim();
            }
            TitleLabel.Visibility = System.Windows.Visibility.Visible;
            TitleEditBox.Visibility = System.Windows.Visibility.Hidden;
            OnEnterPressed.Invoke(this, this);
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/TaskOrganizer;component/controls/TaskRowControl.xaml" +
                    "", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 24 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Checked += new System.Windows.RoutedEventHandler(this.DoneCheckBox_Checked);
            
            #line default
            #line hidden
            
            #line 24 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Unchecked += new System.Windows.RoutedEventHandler(this.DoneCheckBox_Unchecked);
            
            #line default
            #line hidden
            return;
            case 2:
            this.TitleLabel = ((System.Windows.Controls.TextBlock)(target));
            
            #line 26 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.TitleLabel.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TitleLabel_MouseLeftButtonDown);
            
            #line default
            #line hidden
            return;
            case 3:
            this.TitleEditBox = ((System.Windows.Controls.TextBox)(target));
            
            #line 27 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.TitleEditBox.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.TitleEditBox_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 28 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.TitleEditBox.LostFocus += new System.Windows.RoutedEventHandler(this.TitleEditBox_LostFocus);
            
            #line default
            #line hidden
            return;
            case 4:
            this.PriorityLabel = ((System.Windows.Controls.TextBlock)(target));
            
            #line 29 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.PriorityLabel.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.PriorityLabel_MouseLeftButtonUp);
            
            #line default
            #line hidden
            return;
            case 5:
            this.HighPriorityItem = ((System.Windows.Controls.MenuItem)(target));
            
            #line 32 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.HighPriorityItem.Click += new System.Windows.RoutedEventHandler(this.HighPriorityItem_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.MediumPriorityItem = ((System.Windows.Controls.MenuItem)(target));
            
            #line 33 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.MediumPriorityItem.Click += new System.Windows.RoutedEventHandler(this.MediumPriorityItem_Click);
            
            #line default
            #line hidden
            return;
            case 7:
            this.LowPriorityItem = ((System.Windows.Controls.MenuItem)(target));
            
            #line 34 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.LowPriorityItem.Click += new System.Windows.RoutedEventHandler(this.LowPriorityItem_Click);
            
            #line default
            #line hidden
            return;
            case 8:
            this.DeleteButton = ((System.Windows.Controls.Button)(target));
            
            #line 38 "..\..\..\..\..\..\controls\TaskRowControl.xaml"
            this.DeleteButton.Click += new System.Windows.RoutedEventHandler(this.DeleteButton_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
