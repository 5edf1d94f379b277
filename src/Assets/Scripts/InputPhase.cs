/// <summary>
/// The stages of a touch, from first contact to release.
/// </summary>
public enum InputPhase { Began, Moved, Stationary, Ended }
