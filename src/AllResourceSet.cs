/*
 * Keeps one shared static instance of each project data part, so all code reaches the same
 * objects, and Clear resets all five parts in one call.
 */
using System;
using System.Windows.Forms;

namespace Telsavan
{
    public class AllResourceSet
    {
        public static FrameHead Head = new FrameHead();
        public static FrameConfig Config = new FrameConfig();
        public static FrameResource Res = new FrameResource();
        public static FrameIndex Index = new FrameIndex();
        public static FrameControl Control = new FrameControl();

        public static void Clear()
        {
            Head.Clear();
            Config.Clear();
            Res.Clear();
            Index.Clear();
            Control.Clear();
        }
    }
}
