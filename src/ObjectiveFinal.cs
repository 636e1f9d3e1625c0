/*
 * Declares an empty component; attaching it adds no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectiveFinal : MonoBehaviour
{
	#region Methods

	#endregion
}
