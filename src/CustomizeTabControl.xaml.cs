namespace Ixtelin.Synapse3.Advanced.View
{
    using Ixtelin.Synapse3.Advanced.ViewModel;
    using Ixtelin.Synapse3.Model;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    /// <summary>
    /// The customize tab: the device's profiles, served by RhondaVM.
    /// </summary>
    public partial class CustomizeTabControl : UserControl
    {
        /// <summary>
        /// The view model behind the tab.
        /// </summary>
        private readonly RhondaVM viewModel;

        /// <summary>
        /// Initializes a new instance of the CustomizeTabControl class with its view model.
        /// </summary>
        public CustomizeTabControl()
        {
            this.InitializeComponent();
            this.viewModel = new RhondaVM(this.BusyAnimation);
            this.viewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            this.DataContext = this.viewModel;
        }

        /// <summary>
        /// Once the view model has replaced the list, hides the busy indicator and selects its
        /// selected profile, which the list did not hold when it was selected.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GetProfileList")
            {
                RhondaProfile selected = this.viewModel.SelectedProfile;
                this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    this.BusyAnimation.Visibility = Visibility.Collapsed;
                    this.ProfileList.SelectedItem = selected;
                    this.NameBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
                }));
            }
        }

        /// <summary>
        /// Enter renames the selected profile to the name box's text; Escape cancels the edit.
        /// </summary>
        private void NameBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.viewModel.IsEscapeKey = true;
            }

            if (e.Key == Key.Enter || e.Key == Key.Escape)
            {
                this.viewModel.EditProfileCommand.Execute(this.NameBox.Text);
            }
        }
    }
}
