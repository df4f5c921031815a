/*
 * Component whose Start and Update bodies are empty, so attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class RayShooter : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
    
    }
}
