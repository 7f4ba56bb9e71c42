/*
 * Wraps an array of TimeFenceRow entries; the array is null until assigned.
 */
namespace Utility.Model
{
    public class SelectFenceModel
    {
        private TimeFenceRow[] timeFenceRows;

        public TimeFenceRow[] TimeFenceRows
        {
            get => timeFenceRows; 
            set => timeFenceRows = value;
        }
    }
}
