namespace ExamSystem.Helper
{
    /// <summary>
    /// Http返回类型
    /// </summary>
    public enum ResultType
    {
        String,
        Byte
    }
}
