// Stand-in for Syncfusion.XForms.Chat.SfChat: its messages, the current user and the send command; an entry and a send button stand for its input bar, and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    public class Author
    {
        public string Name { get; set; }
        public string Avatar { get; set; }
    }

    public class TextMessage
    {
        public Author Author { get; set; }
        public string Text { get; set; }
        public DateTime DateTime { get; set; }
    }

    public class SendMessageEventArgs : EventArgs
    {
        public TextMessage Message { get; set; }
        /// <summary>
        /// Set by the command when it adds the message itself.
        /// </summary>
        public bool Handled { get; set; }
    }

    public class SfChat : ContentView
    {
        public static readonly BindableProperty MessagesProperty = BindableProperty.Create(nameof(Messages), typeof(IList<object>), typeof(SfChat));

        public static readonly BindableProperty CurrentUserProperty = BindableProperty.Create(nameof(CurrentUser), typeof(Author), typeof(SfChat));

        public static readonly BindableProperty SendMessageCommandProperty = BindableProperty.Create(nameof(SendMessageCommand), typeof(ICommand), typeof(SfChat));

        readonly Entry _input = new Entry();

        public SfChat()
        {
            var send = new Button { Text = "Send" };
            send.Clicked += (sender, e) => Send();
            Content = new StackLayout { Children = { _input, send } };
        }

        public IList<object> Messages
        {
            get => (IList<object>)GetValue(MessagesProperty);
            set => SetValue(MessagesProperty, value);
        }

        public Author CurrentUser
        {
            get => (Author)GetValue(CurrentUserProperty);
            set => SetValue(CurrentUserProperty, value);
        }

        public ICommand SendMessageCommand
        {
            get => (ICommand)GetValue(SendMessageCommandProperty);
            set => SetValue(SendMessageCommandProperty, value);
        }

        public void ScrollToMessage(object message)
        {
        }

        /// <summary>
        /// The typed text goes out as a message of the current user; it joins Messages unless the
        /// command handled it.
        /// </summary>
        void Send()
        {
            if (string.IsNullOrWhiteSpace(_input.Text))
                return;

            var args = new SendMessageEventArgs { Message = new TextMessage { Author = CurrentUser, Text = _input.Text, DateTime = DateTime.Now } };
            _input.Text = string.Empty;
            if (SendMessageCommand?.CanExecute(args) == true)
                SendMessageCommand.Execute(args);
            if (!args.Handled)
                Messages?.Add(args.Message);
        }
    }
}
