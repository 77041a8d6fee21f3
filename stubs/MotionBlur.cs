// Stand-in for the camera's motion blur effect.
public class MotionBlur : UnityEngine.Behaviour { }
