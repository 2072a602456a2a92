/// <summary>
/// Which way a musicCube moves from its home point: up to movePoint or down to it.
/// </summary>
public enum monsterMode { up, down }
