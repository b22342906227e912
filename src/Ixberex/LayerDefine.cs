/*
 * Groups Unity layer numbers as named integer constants, usable wherever a layer index is
 * expected.
 */
using UnityEngine;

namespace Ixberex
{
    public class LayerDefine
    {
        public const int LAYER_UI = 5;
        public const int LAYER_FLOOR = 8;
        public const int LAYER_AVATAR_SHOW = 9;
        public const int LAYER_HIDE_UI = 10;
        public const int LAYER_NPC = 11;
        public const int LAYER_PLAYER = 12;
        public const int LAYER_AR = 20;
    }
}
