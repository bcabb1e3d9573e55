using static IxdeNia.Helpers.Utils.Utils;

namespace IxdeNia.ViewModels
{
    public class WinMessageFormModel : IxdeNia.Helpers.Context.ContextBase
    {
        private string _selectTemplate;
        /// <summary>
        /// The setter always raises the change notification, even when the same template is
        /// assigned again.
        /// </summary>
        public string SelectTemplate
        {
            get => _selectTemplate;
            set
            {
                _selectTemplate = value;
                OnPropertyChanged("SelectTemplate");
            }
        }
    }
}
