/*
 * Sealed ConsoleBase subclass whose only method, CallFBActivateApp, is empty.
 */
using UnityEngine;


public sealed class InteractiveConsole : ConsoleBase
{

	private void CallFBActivateApp()
	{
	}
}
