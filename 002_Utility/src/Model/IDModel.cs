namespace Utility.Model
{
    /// <summary>
    /// Base of models that carry a name.
    /// </summary>
    public class IDModel
    {
        private string name;

        public string Name
        {
            get => name;
            set => name = value;
        }
    }
}
