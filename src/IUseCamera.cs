/*
 * Lets an object be given a render camera, either passed in or chosen with no argument.
 */
using UnityEngine;

public interface IUseCamera
{
    void SetCamera();
    void SetCamera(Camera c);
    Camera RenderCamera { get; set;}
}
