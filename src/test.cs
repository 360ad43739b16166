using UnityEngine;

/// <summary>
/// Empty behaviour; Start does nothing, so attaching it changes nothing.
/// </summary>
public class test : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }
}
