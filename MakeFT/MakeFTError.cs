namespace MakeFT
{
    /// <summary>
    /// Exit codes of Main.
    /// </summary>
    public enum MakeFTError : int
	{
		SUCCESS						=   0,
		ERROR						=   1,
		BAD_ARGS					=   3,
		FILE_IO_ERROR				=  32,
	};
}
