// Stand-in for the Unity engine's SerializeField attribute (UnityEngine).
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
