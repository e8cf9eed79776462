// Stand-in for the first-person input script, outside code that is not here; only `enabled` is used.
using UnityEngine;

public class FPSInputController : MonoBehaviour {
}
