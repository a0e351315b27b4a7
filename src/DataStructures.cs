/// <summary>
/// Serializable enums that name the discrete states and options the game switches between, covering
/// animation, difficulty, camera target and movement, focus, game mode, level progression, map,
/// folder, fade, time, audio placement, joystick side and camera style. Each takes integer values
/// from zero in declaration order.
/// </summary>
[System.Serializable]
public enum animState { stack, lift, separate, fanout, toOneSide }

[System.Serializable]
public enum LODis { Practice, Easy, Medium, Hard, Extreme }

[System.Serializable]
public enum CameraLookAt { ThePlane, TheBomb, TheDam, TheDamAnim, ThePlaneFirstPos, Jumpback, StartingPos, InitialCamPos, Freeze, Default }

[System.Serializable]
public enum CamMove { JumpCut, Track}

[System.Serializable]
public enum cameraFocusIs { nothing, desk, run, help, help2, log, pilot, horizon, radio, mapgroup, map, photo, dam, reset}

[System.Serializable]
public enum GameMode { ready, flying, resetRequested, runningEndSeq }

/// <summary>
/// A field of this type left at its default holds Start, the zero value; the remaining members
/// follow in declaration order.
/// </summary>
[System.Serializable]
public enum levelOfGame { Start, Menu, GettingThere, Mohne, Eder, Sorpe, HeadingHome, Awards}

[System.Serializable]
public enum page { Left, Right }

[System.Serializable]
public enum mapstate { close, open, flip}

[System.Serializable]
public enum folderState { off, ready, active }

[System.Serializable]
public enum fadeState { delay, up, hold, down, off }

[System.Serializable]
public enum buttonSelected { ff, pause }

[System.Serializable]
public enum Timestate { running, stopping, frozen, quitting}

[System.Serializable]
public enum Ears { FollowPlane, FollowCamera, NearDam }

[System.Serializable]
public enum Mic { OnPlane, OnCamera, OnDam }

[System.Serializable]
public enum JoystickSide { Left, Right }

[System.Serializable]
public enum CameraStyle { SetView, LerpView }
