// Stand-in for Unity's Input System: named actions; the static Send plays the device's part.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private static readonly List<InputAction> enabled = new List<InputAction>();
        public readonly string name;
        public event Action<CallbackContext> performed, canceled;

        public InputAction(string name) { this.name = name; }
        public void Enable() => enabled.Add(this);
        public void Disable() => enabled.Remove(this);

        public static void Send(string name, object value)
        {
            foreach (var action in enabled.FindAll(a => a.name == name))
            {
                (value == null ? action.canceled : action.performed)?.Invoke(new CallbackContext(value));
            }
        }

        public struct CallbackContext
        {
            private readonly object value;
            public CallbackContext(object value) { this.value = value; }
            public T ReadValue<T>() => (T)value;
        }
    }
}
