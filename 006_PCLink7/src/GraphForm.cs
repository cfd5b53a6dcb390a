using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class GraphForm : Form
    {
        public ToolStripButton toolStripButtonDel;
        public GraphForm(MainForm frm, int dataListHeight) { throw new NotImplementedException(); }
        public long PointTotalNum { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void delete() { throw new NotImplementedException(); }
        public void deleteText() { throw new NotImplementedException(); }
        public void drawGraphSet(bool a, bool b) { throw new NotImplementedException(); }
        public void drawReadGraph() { throw new NotImplementedException(); }
        public void end() { throw new NotImplementedException(); }
        public Bitmap getGraphImage() { throw new NotImplementedException(); }
        public int getXAxisPoint() { throw new NotImplementedException(); }
        public void inhibitCursorMode() { throw new NotImplementedException(); }
        public bool isCursorMode() { throw new NotImplementedException(); }
        public bool isDispCh(int ch) { throw new NotImplementedException(); }
        public bool isReturnScaleButtonEnable() { throw new NotImplementedException(); }
        public bool isStartButtonEnable() { throw new NotImplementedException(); }
        public void loadFileData(string line) { throw new NotImplementedException(); }
        public void reloadDisp() { throw new NotImplementedException(); }
        public void retunToMeasStatus() { throw new NotImplementedException(); }
        public void setEnable(bool b) { throw new NotImplementedException(); }
        public void setExcelData(string s) { throw new NotImplementedException(); }
        public void setReturnScaleButtonEnable(bool b) { throw new NotImplementedException(); }
        public void setStartButtonEnable(bool b) { throw new NotImplementedException(); }
        public void setStrings() { throw new NotImplementedException(); }
        public void setTitle() { throw new NotImplementedException(); }
        public void start() { throw new NotImplementedException(); }
        public void suspend() { throw new NotImplementedException(); }
        public void update(DateTime time, ValueInfo[] values) { throw new NotImplementedException(); }
        public void updateCursor() { throw new NotImplementedException(); }
        public void updateGuiForDevive(bool b) { throw new NotImplementedException(); }
    }
}
