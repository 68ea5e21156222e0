/*
 * Contract for attaching a drawing surface, then setting, toggling, reading and clearing 3-D grid
 * points and redrawing.
 */
namespace Telsavan.View
{
    public interface IView
    {
        bool InitializeGraphics(System.Windows.Forms.Control control);
        void SetPoint(int x, int y, int z, bool flag);
        void SetPointNot(int x, int y, int z);
        bool GetPoint(int x, int y, int z);
        void ClrBuffer();
        void UpdateGraph();
}
}
