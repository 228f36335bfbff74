using UnityEngine;

/// <summary>
/// Holds only a length value that other objects read; it has no behaviour of its own.
/// </summary>
public class AnimLengthScript : MonoBehaviour
{
    public float AnimLength;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
