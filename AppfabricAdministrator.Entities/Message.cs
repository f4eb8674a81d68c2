/*
 * Holds a status text and its type. Changing the text raises PropertyChanged, and SetMessage sets
 * both at once.
 */
using System.ComponentModel;

namespace AppfabricAdministrator.Entities
{
    public class Message : INotifyPropertyChanged
    {
        private string _messageText;
        public string MessgageText
        {
            get { return _messageText; }
            set
            {
                _messageText = value;
                this.OnPropertyChanged("MessgageText");
            }
        }

        public MessageType MessageType
        {
            get;
            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local so that a subscriber leaving between the null check
            // and the call cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public void SetMessage(string _message, MessageType _messageType = MessageType.Information)
        {
            // The type is set first, so handlers of the text change see the new type.
            this.MessageType = _messageType;
            this.MessgageText = _message;
        }

    }

    public enum MessageType
    {
        Error,
        Information,
        Success
    }
}
