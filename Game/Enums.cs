[System.Serializable]
public enum BulletType
{
  Single,
  Double,
  Multi
}

[System.Serializable]
public enum ConstraintAxis
{
  X,
  Y,
  Z
}

/// <summary>
/// States of a touch-driven control flow.
/// </summary>
[System.Serializable]
public enum ControlState
{
  WaitingForFirstTouch,
  WaitingForSecondTouch,
  MovingCharacter,
  WaitingForMovement,
  ZoomingCamera,
  RotatingCamera,
  WaitingForNoFingers
}

[System.Serializable]
public enum Shape
{
  Cube,
  Sphere
}
