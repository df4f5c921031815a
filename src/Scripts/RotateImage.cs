/*
 * Spins a UI Image around a set axis every frame, at a rate scaled by frame time.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Crazy
{
    [RequireComponent(typeof(Image))]
    // Rotates the attached image around an axis
    public class RotateImage : MonoBehaviour
    {
        [SerializeField]
        private Vector3 axis = Vector3.forward;
        [SerializeField]
        private float speed = 1;

        private Image img;

        void Start()
        {
            img = GetComponent<Image>();
        }

        void Update()
        {
            // Rotate uses degrees, so the defaults turn the image 1 degree per second about Z.
            img.rectTransform.Rotate(axis * speed * Time.deltaTime);
        }
    }
}
