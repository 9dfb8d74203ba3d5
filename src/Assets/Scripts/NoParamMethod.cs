/// <summary>
/// A delegate for methods with no parameters and no return value.
/// </summary>
public delegate void NoParamMethod();
