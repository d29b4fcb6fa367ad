// Stand-in for the Unity engine's Button (UnityEngine.UI): onClick runs its listeners when the host presses it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}
}
