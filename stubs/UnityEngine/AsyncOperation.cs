// Stand-in for the engine's AsyncOperation: waited on until isDone.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone => true;
    }
}
