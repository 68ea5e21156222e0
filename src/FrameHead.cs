/*
 * Declares the project's data types: cartoons with their playback settings and element list, the
 * property classes, and the parts grouped in AllResourceSet. Every class is marked [Serializable],
 * so an object and the lists it holds can pass through .NET serialization as one graph.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telsavan
{
    [Serializable]
    public class PropertyElementPicture : FrameCartoonProperty
    {
        public bool useIndex = false;
        public int res = 0;
        public int resIndexStart = 1;
        public int resIndexEnd = 1;
    }
    [Serializable]
    public class PropertyElementLevel : FrameCartoonProperty
    {
        public int indexBottom = 0;
        public int indexTop = 0;

        public int startBottom = 0;
        public int endBottom = 0;

        public int startTop = 0;
        public int endTop = 0;
    }

    [Serializable]
    public class FrameCartoon : MyObject
    {
        /// <summary>
        /// SourceList.AddObject uses this as the base name, so new cartoons are named Cartoon,
        /// Cartoon_1 and so on while English is active.
        /// </summary>
        public override string DefaultName
        {
            get
            {
                return Language.动画;
            }
        }
        /// <summary>
        /// Defaults to false, so a new cartoon's node appears unchecked.
        /// </summary>
        public bool isEnabled;
        public UInt32 frameCount = 100;
        public UInt32 delay = 100;
        public UInt32 loopCount = 1;

        public bool cleanDisplay = true;

        public List<FrameCartoonElement> ele = new List<FrameCartoonElement>();
    }
    [Serializable]
    public class FrameCartoonProperty
    {
    }
    [Serializable]
    public class FrameCartoonElement
    {
    }
    [Serializable]
    public class FrameHead
    {
        public void Clear()
        {
        }
    }
    [Serializable]
    public class FrameResource
    {
        public void Clear()
        {
        }
    }
    [Serializable]
    public class FrameIndex
    {
        public void Clear()
        {
        }
    }
    [Serializable]
    public class FrameControl
    {
        public SourceList<FrameCartoon> m_cartoon = new SourceList<FrameCartoon>();

        /// <summary>
        /// Empties the list in place, as CartoonManager keeps a reference to it.
        /// </summary>
        public void Clear()
        {
            m_cartoon.Clear();
        }
    }
    [Serializable]
    public class FrameConfig
    {
        /// <summary>
        /// Restores the same values the field initializers give; for example, audioTime goes back
        /// to 100.
        /// </summary>
        public void Clear()
        {
            audioIndex = 0;
            audioModel = 0;
            audioTime = 100;
        }

        public int audioTime = 100;
        public int audioModel = 0;
        public int audioIndex = 0;
    }
}
