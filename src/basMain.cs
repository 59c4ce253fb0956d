/*
 * Keeps one lazily created instance of each form, service and database helper in static fields, so
 * the whole application shares them through static properties. Each getter builds its object on
 * first access and returns the same object afterwards. Most form getters also clear their field
 * when that form closes, so the next access builds a new one. Main points ServerModel at the
 * configuration file, loads it, and then runs the product form as the main window, so the
 * configuration is read before any form exists.
 */
using MySql.Data.MySqlClient;
using ProjA.Common;
using ProjA.Model;
using ProjA.Service;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ProjA
{
    internal static class basMain
    {
        /// <summary>
        /// One shared adapter, handed out by MySqlDataAdapter below.
        /// </summary>
        static MySqlDataAdapter _da;

        static MySqlConnection _con = null;

        static ServerModel _serverModel;

        static clsDatabase _database;

        static clsControls _clsControls;

        static SellProductService _sellProductService;

        static ProductService _productService;

        static SupplierService _supplierService;


        static DepartmentService _departmentService;


        /// <summary>
        /// Holds the main window; unlike the other form fields it is never reset to null.
        /// </summary>
        static frmProduct _frmProduct;

        static frmSellProduct _frmSellProduct;

        static frmReport _frmReport;

        static frmReportViewer _frmReportViewer;

        static frmReportByProduct _frmReportByProduct;

        static frmDepartment _frmDepartment;
        static frmUpdateProductPrice _frmUpdateProductPrice;
        /// <summary>
        /// There is no FormClosed handler here, because this is the form passed to Application.Run
        /// in Main. Closing it ends the message loop and the program, so the instance lasts for the
        /// whole session.
        /// </summary>
        public static frmProduct frmProduct
        {
            get
            {
                if (_frmProduct == null)
                {
                    _frmProduct = new frmProduct();
                }
                return _frmProduct;
            }
        }

        public static frmDepartment frmDepartment
        {
            get
            {
                if (_frmDepartment == null)
                {
                    _frmDepartment = new frmDepartment();
                    // Clearing the field when the form closes means the next access creates a
                    // fresh window instead of handing back the one that was closed.
                    // frmSellProduct, frmReport, frmReportViewer, frmReportByProduct and
                    // frmUpdateProductPrice below follow the same pattern.
                    _frmDepartment.FormClosed += (o, e) =>
                    {
                        _frmDepartment = null;
                    };
                }
                return _frmDepartment;
            }
        }

        public static frmSellProduct frmSellProduct
        {
            get
            {
                if (_frmSellProduct == null)
                {
                    _frmSellProduct = new frmSellProduct();
                    _frmSellProduct.FormClosed += (o, e) =>
                    {
                        _frmSellProduct = null;
                    };
                }
                return _frmSellProduct;
            }
        }

        public static frmReport frmReport
        {
            get
            {
                if (_frmReport == null)
                {
                    _frmReport = new frmReport();
                    _frmReport.FormClosed += (o, e) =>
                    {
                        _frmReport = null;
                    };
                }
                return _frmReport;
            }
        }

        public static frmReportViewer frmReportViewer
        {
            get
            {
                if (_frmReportViewer == null)
                {
                    _frmReportViewer = new frmReportViewer();
                    _frmReportViewer.FormClosed += (o, e) =>
                    {
                        _frmReportViewer = null;
                    };
                }
                return _frmReportViewer;
            }
        }

        public static frmReportByProduct frmReportByProduct
        {
            get
            {
                if (_frmReportByProduct == null)
                {
                    _frmReportByProduct = new frmReportByProduct();
                    _frmReportByProduct.FormClosed += (o, e) =>
                    {
                        _frmReportByProduct = null;
                    };
                }
                return _frmReportByProduct;
            }
        }

        /// <summary>
        /// Lazily created like the others and likewise reset to null when closed.
        /// </summary>
        public static frmUpdateProductPrice frmUpdateProductPrice
        {
            get
            {
                if (_frmUpdateProductPrice == null)
                {
                    _frmUpdateProductPrice = new frmUpdateProductPrice();
                    _frmUpdateProductPrice.FormClosed += (o, e) =>
                    {
                        _frmUpdateProductPrice = null;
                    };
                }
                return _frmUpdateProductPrice;
            }
        }


        /// <summary>
        /// One connection object is shared by every caller. It is created without a connection
        /// string, so ServerModel.GetFileConfig has to set that before it is opened.
        /// </summary>
        public static MySqlConnection MyConnection
        {
            get
            {
                if (_con == null)
                {
                    _con = new MySqlConnection();
                }
                return _con;
            }
        }

        /// <summary>
        /// ProductService, SupplierService and DepartmentService below are each created once on
        /// first access and then kept for the rest of the run.
        /// </summary>
        public static ProductService ProductService
        {
            get
            {
                if (_productService == null)
                {
                    _productService = new ProductService();
                }
                return _productService;
            }
        }

        public static SupplierService SupplierService
        {
            get
            {
                if (_supplierService == null)
                {
                    _supplierService = new SupplierService();
                }
                return _supplierService;
            }
        }

        public static DepartmentService DepartmentService
        {
            get
            {
                if (_departmentService == null)
                {
                    _departmentService = new DepartmentService();
                }
                return _departmentService;
            }
        }



        /// <summary>
        /// Every caller gets this same adapter object, so any setting one caller leaves on it is
        /// still there for the next caller.
        /// </summary>
        public static MySqlDataAdapter MySqlDataAdapter
        {
            get
            {
                if (_da == null)
                {
                    _da = new MySqlDataAdapter();
                }
                return _da;
            }
        }

        /// <summary>
        /// Shared database helper, created on first use and kept for the rest of the run.
        /// </summary>
        public static clsDatabase Database
        {
            get
            {
                if (_database == null)
                {
                    _database = new clsDatabase();
                }
                return _database;
            }
        }

        public static clsControls Controls
        {
            get
            {
                if (_clsControls == null)
                {
                    _clsControls = new clsControls();
                }
                return _clsControls;
            }
        }

        /// <summary>
        /// Main uses this first, to set IniFile and load the configuration before anything else is
        /// built.
        /// </summary>
        public static ServerModel ServerModel
        {
            get
            {
                if (_serverModel == null)
                {
                    _serverModel = new ServerModel();
                }
                return _serverModel;
            }
        }

        public static SellProductService SellService
        {
            get
            {
                if (_sellProductService == null)
                {
                    _sellProductService = new SellProductService();
                }
                return _sellProductService;
            }
        }

        /// <summary>
        /// The folder that holds the running assembly, used below to find the Config subfolder. It
        /// is set as the class is initialized, so it is ready when Main runs.
        /// </summary>
        internal static string AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        [STAThread]
        static void Main()
        {
            // The folder name and the file name are combined after "\\Config" is appended. For
            // example, an AppPath of D:\Shop gives D:\Shop\Config\Config.ini.
            ServerModel.IniFile = Path.Combine( AppPath + "\\Config", "Config.ini");
            // Loads the configuration before any form is created or shown.
            ServerModel.GetFileConfig();


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Reading frmProduct builds the main form. Run returns only when that form closes, and
            // then Main ends.
            Application.Run(frmProduct);
        }
    }
}
