/// <summary>
/// Kinds of info display: Simple, Error, Buy or Chain, numbered 0 to 3.
/// </summary>
public enum InfoType { Simple, Error, Buy, Chain }
