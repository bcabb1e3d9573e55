/*
 * Holds the name of the message template a window shows; the constructor assigns it through the
 * property, so the change notice is raised.
 */
namespace IxdeNia.ViewModels.LinkText
{
    public class WinMessageFormModel : IxdeNia.Helpers.Context.ContextBase
    {
        /// <summary>
        /// 按选择的模板显示消息
        /// </summary>
        public WinMessageFormModel(string select)
        {
            SelectTemplate = select;
        }

        private string _selectTemplate;
        public string SelectTemplate
        {
            get => _selectTemplate;
            set
            {
                _selectTemplate = value;
                // The string must match the property name exactly, or bindings on SelectTemplate
                // won't refresh.
                OnPropertyChanged("SelectTemplate");
            }
        }
    }
}
