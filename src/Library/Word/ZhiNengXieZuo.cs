namespace Library.Word
{
    public static class ZhiNengXieZuo
    {
        // While writing, the ribbon shows the writing icons.
        public static bool Writing;
    }
}
