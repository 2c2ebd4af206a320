/*
 * Lists seven anchor points along the left edge, the right edge and the center.
 */
using System;

namespace From1to50.Enum
{
    enum Anchor
    {
        LEFT_TOP,
        LEFT_CENTER,
        LEFT_BUTTON,

        RIGHT_TOP,
        RIGHT_CENTER,
        RIGHT_BUTTON,

        CENTER_CENTER
    }
}
