using UnityEngine;

public class MapObjectsCarrier : MonoBehaviour
{
    private bool relocatable;

    public void MakeRelocatable(bool value)
    {
        relocatable = value;
    }

    public bool ChectRalocatibility()
    {
        return relocatable;
    }
}
