namespace Library.Word
{
    public static class HotKeys
    {
        // Clears the add-in's key bindings in Word.
        public static void ReMove()
        {
            AddInHost.GetWordAddIn().WordApplication.KeyBindings.ClearAll();
        }
    }
}
