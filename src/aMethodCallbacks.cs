/// <summary>
/// Wraps a delegate with zero, one or two arguments stored when the object is built, as aSummon
/// objects. A holder such as aBreeze can then invoke it through Call, and the same stored values
/// are passed on each Call.
/// </summary>
public class aSimpleCallback : aSummon
{
	public delegate void Method();
	
	private Method method;

	public aSimpleCallback(Method method)
	{
		this.method = method;
	}

	public void Call()
	{
		method();
	}
}
public class aSingleParamCallback<T> : aSummon
{
	public delegate void Method(T param);

	private Method method;
	private T param;

	public aSingleParamCallback(Method method, T param)
	{
		this.method = method;
		this.param = param;
	}

	public void Call()
	{
		method(param);
	}
}

public class aDoubleParamCallback<T1, T2> : aSummon
{
	public delegate void Method(T1 param1, T2 param2);

	private Method method;
	private T1 param1;
	private T2 param2;

	public aDoubleParamCallback(Method method, T1 param1, T2 param2)
	{
		this.method = method;
		this.param1 = param1;
		this.param2 = param2;
	}

	public void Call()
	{
		method(param1, param2);
	}
}
