namespace MakeFT
{
    /// <summary>
    /// Exit codes; Main returns the same 0, 1 and 3 values as literals.
    /// </summary>
    public enum MakeFTError : int
	{
		SUCCESS						=   0,
		ERROR						=   1,
		BAD_ARGS					=   3,
		FILE_IO_ERROR				=  32,
	};
}
