// Stands in for ConsoleBase, the base class of the Facebook SDK's example console, which no
// registry serves. Its only user here, InteractiveConsole, needs nothing from it but a
// MonoBehaviour to derive from.
using UnityEngine;

public class ConsoleBase : MonoBehaviour
{
}
