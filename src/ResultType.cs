/// <summary>
/// Result values Ok, Cancel, Buy, Prev and Next, numbered 0 to 4.
/// </summary>
public enum ResultType { Ok, Cancel, Buy, Prev, Next }
