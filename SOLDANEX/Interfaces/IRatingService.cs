/*
 * Declares one parameterless, void operation that shows a rating prompt.
 */
namespace SOLDANEX.Interfaces {
    public interface IRatingService {
        void ShowRatingPrompt();
    }
}
