/*
 * Holds one process-wide presenter locator in a static field. Initialize stores a concrete
 * subclass, and Instance returns it but throws InvalidOperationException until Initialize has run.
 * Subclasses implement both GetPresenter overloads: one takes only a controller, the other also
 * takes an object array.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.PresenterManagement
{
    /// <summary>
    /// Provides access to the application presenters.
    /// </summary>
    public abstract class PresentersLocator
    {
        #region Fields

        /// <summary>
        /// Stores the presenters locator reference.
        /// </summary>
        private static PresentersLocator instance;

        #endregion

        #region Properties

        /// <summary>
        /// Access to the presenters locator.
        /// </summary>
        public static PresentersLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    // Every access made before Initialize lands here, so Initialize must run
                    // before the first presenter lookup.
                    throw new InvalidOperationException(
                        CultureStrings.PresentersLocatorWasNotInitialized);
                }

                return instance;
            }
        }

        #endregion
 
        #region Operations

        public abstract TPresenter GetPresenter<TPresenter>(object controller);

        public abstract TPresenter GetPresenter<TPresenter>(object controller,
            object[] parameters);

        /// <summary>
        /// Initializes the presenters locator.
        /// </summary>
        public static void Initialize(PresentersLocator instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(
                    CultureStrings.PresentersLocatorInstanceIsNull);
            }

            // A later call replaces the stored locator without any check.
            PresentersLocator.instance = instance;
        }

        #endregion
    }
}
