/*
 * Platform service: asks for an in-app review or opens the store's review page.
 */
namespace Ixrolia.DependencyServices
{
    public interface IAppRatingService
    {
        void RequestReview();

        void OpenStoreReviewPage();
    }
}
