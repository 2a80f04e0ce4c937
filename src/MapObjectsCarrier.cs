using UnityEngine;

public class MapObjectsCarrier : MonoBehaviour
{
    private bool relocatable;

    public void MakeRelocatable(bool value)
    {
        relocatable = value;
    }

    public bool CheckRelocatability()
    {
        return relocatable;
    }
}
