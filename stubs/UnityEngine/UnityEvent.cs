// Stand-in for Unity's UnityEvent.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action _calls;

        public void AddListener(Action call)
        {
            _calls += call;
        }

        public void Invoke()
        {
            if (_calls != null)
            {
                _calls();
            }
        }
    }
}
