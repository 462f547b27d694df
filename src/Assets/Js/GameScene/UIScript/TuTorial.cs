using UnityEngine;

public class TuTorial : MonoBehaviour
{
    public int EvadeOK;
}
