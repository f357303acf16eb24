using UnityEngine;
using UnityEngine.EventSystems;
namespace TabTale.Zenmenia{
    /// <summary>
    /// interface for ui buttons
    /// </summary>
    public interface IUIButton : IPointerDownHandler,IPointerUpHandler,IPointerClickHandler
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        ButtonLayerType type { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TabTale.Zenmenia.IUIButton"/> use animation.
        /// </summary>
        /// <value><c>true</c> if use animation; otherwise, <c>false</c>.</value>
        bool useAnimation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TabTale.Zenmenia.IUIButton"/> allow touch.
        /// </summary>
        /// <value><c>true</c> if allow touch; otherwise, <c>false</c>.</value>
        bool allowTouch { get; set; }
    }
}
