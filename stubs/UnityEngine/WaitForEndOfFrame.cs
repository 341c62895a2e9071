// Plain stand-in for Unity's WaitForEndOfFrame, so that the module runs outside the engine:
// a coroutine that yields resumes at the end of the frame.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, this derives from no YieldInstruction.
    /// </summary>
    public class WaitForEndOfFrame
    {
    }
}
