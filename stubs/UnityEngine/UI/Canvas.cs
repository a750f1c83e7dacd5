// Stand-in for Unity's Canvas (UnityEngine namespace): the console host prints the enabled ones.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}
