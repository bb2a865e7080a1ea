/*
 * Turns this object every physics step so its forward direction matches the main camera's forward
 * direction, fully when FollowY is set and otherwise without taking the camera's vertical tilt.
 */
using UnityEngine;

/// <summary>
/// Rotates sprite to follow camera position
/// </summary>
public class LookAtCamera : MonoBehaviour 
{
    #region public
    public bool FollowY = false;
    #endregion
    bool _isVisible;

    #region private
    Transform _cameraTransform;
    float _modeDistance = 350f;
    #endregion

    void Start()
    {
        _cameraTransform = Camera.main.transform;
    }

    void FixedUpdate()
    {
        // Skips rotation once the cached camera transform is gone, such as after that camera is
        // destroyed.
        if (_cameraTransform == null)
        {
            return;
        }

        //поворачиваем коллайдер к камере
        Vector3 rotatePosition = Vector3.zero;

        if (FollowY)
        {
            rotatePosition = _cameraTransform.forward;
        }
        else
        {
            // Takes x and z from the camera but keeps this object's own forward y, so the camera's
            // vertical tilt is not copied.
            rotatePosition = new Vector3(_cameraTransform.forward.x, transform.forward.y, _cameraTransform.forward.z);
        }

        transform.forward = rotatePosition;
    }

    void OnBecameVisible()
    {
        _isVisible = true;
    }

    void OnBecameInvisible()
    {
        _isVisible = false;
    }
}
