/*
 * Moves this object forward along world Z at speed units per second while the game runs; speed can
 * be replaced or scaled at runtime.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    [SerializeField] public float speed = 7;

    private void Update()
    {
        if (GameManager.gameIsRunning)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.World);
        }
    }

    public void ChangeCameraSpeed(float _speed)
    {
        speed = _speed;
    }

    public void MultiplyCameraSpeed(float multiplyBy)
    {
        speed *= multiplyBy;
    }
}
