using UnityEngine;

/// <summary>
/// Unity component with empty Start and Update, so it adds no behaviour yet.
/// </summary>
public class HexaBoardBg : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
