/*
 * Holds one shared registry of the four application windows (main, data list, information display
 * and graph) plus the location and size of the whole window group. The Instance getter creates the
 * object on first access; the setter replaces it, and setting it to null makes the next get build
 * an empty one. The form properties are plain reference slots that start as null until some code
 * assigns them, so readers must check before use. FormOrder ties each window to its SCREEN.WIN_*
 * index.
 */
using System.Drawing;

namespace PCLink7 {
    class FormsInfo {
        public enum FormOrder {
            MENU = SCREEN.WIN_MAIN,
            DATALIST = SCREEN.WIN_DATA,
            INFODISP = SCREEN.WIN_INFO,
            GRAPH = SCREEN.WIN_GRAPH,
        }

        public enum FORMS_INFO {
            INFODISP_FORM = SCREEN.WIN_INFO,
        }

        private static FormsInfo _instance = null;

        /// <summary>
        /// Point and Size are structs, so both start at (0, 0) until set.
        /// </summary>
        private Point wholeLocation;
        private Size wholeSize;

        private MainForm mainForm;
        private DataListForm dataListForm;
        private InfoDispForm infoDispForm;
        private GraphForm graphForm;

        public static FormsInfo Instance {
            get {
                if (_instance == null) {
                    _instance = new FormsInfo();
                }
                return _instance;
            }
            set {
                _instance = value;
            }
        }

        public Point WholeLocation {
            get {
                return wholeLocation;
            }
            set {
                wholeLocation = value;
            }
        }

        public Size WholeSize {
            get {
                return wholeSize;
            }
            set {
                wholeSize = value;
            }
        }

        public MainForm MainForm {
            get {
                return mainForm;
            }
            set {
                mainForm = value;
            }
        }

        public DataListForm DataListForm {
            get {
                return dataListForm;
            }
            set {
                dataListForm = value;
            }
        }

        public InfoDispForm InfoDispForm {
            get {
                return infoDispForm;
            }
            set {
                infoDispForm = value;
            }
        }

        public GraphForm GraphForm {
            get {
                return graphForm;
            }
            set {
                graphForm = value;
            }
        }

    }

}
