/// <summary>
/// Any object exposing a single parameterless Call method.
/// </summary>
public interface aSummon { void Call();
}
