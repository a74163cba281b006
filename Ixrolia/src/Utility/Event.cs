/*
 * Wraps Xamarin.Forms MessagingCenter in named events. Every name gets a fixed prefix and
 * subscriptions are registered against Application.Current. Send passes the prefixed name as both
 * sender and message.
 */
using System;
using Xamarin.Forms;

namespace Ixrolia.Utility
{
    public class Event
    {
        private const string eventPrefix = "MessagingCenter_";

        public static void Subscribe(string eventType, Action onSend)
        {
            var eventName = eventPrefix + eventType;
            // Removing any earlier registration first means a repeated Subscribe replaces the
            // handler instead of adding a second one.
            Unsubscribe(eventType);
            MessagingCenter.Instance.Subscribe<string>(Application.Current, eventName, (sender) =>
            {
                onSend.Invoke();
            });
        }

        public static void Subscribe<TArgs>(string eventType, Action<TArgs> onSend)
        {
            var eventName = eventPrefix + eventType;
            // MessagingCenter keys on sender and argument types, so this clears only a
            // subscription made with the same TArgs. A Send<TArgs> reaches only those subscribers.
            Unsubscribe<TArgs>(eventType);
            MessagingCenter.Instance.Subscribe<string, TArgs>(Application.Current, eventName, (sender, args) =>
            {
                onSend.Invoke(args);
            });
        }

        public static void Unsubscribe(string eventType)
        {
            var eventName = eventPrefix + eventType;
            MessagingCenter.Instance.Unsubscribe<string>(Application.Current, eventName);
        }

        public static void Unsubscribe<TArgs>(string eventType)
        {
            var eventName = eventPrefix + eventType;
            MessagingCenter.Instance.Unsubscribe<string, TArgs>(Application.Current, eventName);
        }

        public static void Send(string eventType)
        {
            var eventName = eventPrefix + eventType;
            // The sender is a string, matching the Subscribe<string> registrations.
            MessagingCenter.Instance.Send(eventName, eventName);
        }

        public static void Send<TArgs>(string eventType, TArgs args)
        {
            var eventName = eventPrefix + eventType;
            MessagingCenter.Instance.Send(eventName, eventName, args);
        }
    }
}
