// Stand-in for the Umeng analytics SDK (Umeng.GA): only the bonus-source enum the game names.
namespace Umeng
{
    public class GA
    {
        public enum BonusSource
        {
            RMB购买,
        }
    }
}
