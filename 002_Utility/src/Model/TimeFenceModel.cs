/*
 * Extends BaseFenceModel with one SelectFenceModel reference, which is null until assigned.
 */
namespace Utility.Model
{
    public class TimeFenceModel : BaseFenceModel
    {
        private SelectFenceModel selectFence;

        public SelectFenceModel SelectFence
        {
            get => selectFence; 
            set => selectFence = value;
        }
    }
}
