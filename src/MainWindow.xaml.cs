/*
 * Runs the main window of a camera lens calculator. On load it creates a CameraCalculator with the
 * window as its IImage, loads the scenario and camera pictures from the Images folder beside the
 * executable into dictionaries keyed by name, and binds the calculator as the DataContext.
 * Handlers for the calculator's property and scenario events recrop the monitor preview from the
 * scenario picture, either fitted to a small fixed frame or scaled to the camera's pixel count.
 * Mouse handlers drag figures in the analysis views by handing offsets to calculator.IVAObject,
 * and they move two floating panels through a translucent overlay whose final position is clamped
 * and saved to a temp file that resizing reads back. The print handlers put the selected views
 * into a single visual, or into a fixed document with two areas per page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using CameraLensCalculator.Domain;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Markup;

namespace CameraLensCalculator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IImage, INotifyPropertyChanged
    {
        /// <summary>
        /// Reference resolution of the monitor view. SetMonitorViewOneByOneScale divides the border
        /// size by these and multiplies by the camera's pixels, so a camera 1920 pixels wide fills
        /// the border's width. With a 240-wide border and a 1280-pixel camera the width is 240 /
        /// 1920 × 1280 = 160.
        /// </summary>
        public const int MonitorViewHorizontalPixels = 1920;
        public const int MonitorViewVerticalPixels = 1080;


        // Variable to track whether the object is being dragged or not
        private bool DragObject_IsDragging ;
        // Point to track the Mouseposition on the control for Dragging
        private Point DragObject_mouseOffset;
        // The UI element which is being dragged
        private UIElement DragObject;
        /// <summary>
        /// Shared scratch position for the floating panels. MainWindow_SizeChanged and
        /// DragObjectInFOVCalc write it, CorrectDrgPanelTopLeft clamps it in place, and the caller
        /// then applies it. releaseDragging uses it too. The press and move handlers declare locals
        /// with the same names, which hide these fields.
        /// </summary>
        private double newLeft, newTop;
        /// <summary>
        /// Tab index saved when printing starts, so the IVA tab can be switched in for rendering
        /// and the user's tab restored afterwards.
        /// </summary>
        private int tabSelectedIndex = 0;

        /// <summary>
        /// Canvas position of the floating container at the moment of the press. Overlay positions
        /// are this value plus the mouse travel since then.
        /// </summary>
        private double m_OriginalLeft;
        private double m_OriginalTop;
        /// <summary>
        /// Translucent copy of the floating container that follows the mouse. It exists only
        /// between a press on a floating-panel handle and the release.
        /// </summary>
        private Rectangle m_OverlayElement;

        /// <summary>
        /// Always 40 units wider than imgFieldOfView. A 300-wide image gives 340.
        /// </summary>
        public double ElipseWidth
        {
            get
            {
                    return imgFieldOfView.Width + 40;          
            }
        }


        /// <summary>
        /// Null until Window_Loaded. Most handlers below dereference it without a check, so they
        /// rely on Loaded having already run.
        /// </summary>
        private CameraCalculator calculator;
        private BitmapImage scenarioImage;
        /// <summary>
        /// Raises the window's own PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public BitmapImage ScenarioImage
        {
            get
            {
                return scenarioImage;
            }

            set
            {
                scenarioImage = value;
                this.OnPropertyChanged("ScenarioImage");
            }
        }
        /// <summary>
        /// Scenario pictures keyed by the keys of calculator.ApplicationScenariosDict. Filled once
        /// by LoadScenarios.
        /// </summary>
        private Dictionary<string, BitmapImage> appScenarioImagesDict = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// Camera pictures keyed by the lower-cased file name with its extension, which is why
        /// GetCameraModelImage lower-cases its argument before looking it up.
        /// </summary>
        private Dictionary<string, BitmapImage> appCameraImagesDict = new Dictionary<string, BitmapImage>();

        public MainWindow()
        {
            InitializeComponent();
            // Bindings write and read numbers in the window's Language, en-US unless set, and
            // calculateBtnClicked parses them in the current culture, so the window takes that one.
            this.Language = XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag);
            // Subscribed in the constructor so that every resize lays out the scroll viewers and
            // restores the saved floating-panel positions.
            this.SizeChanged += new SizeChangedEventHandler(MainWindow_SizeChanged);
        }

        /// <summary>
        /// The order here matters. The calculator needs the window as its IImage. LoadScenarios
        /// reads calculator.ApplicationScenariosDict, so it runs after the calculator is built and
        /// LoadDatabase is called. Both picture dictionaries are filled before the first image
        /// lookups and before Recalculate.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //initialize and load calculator
            this.calculator = new CameraCalculator(this);

            //set max field of view
            calculator.MaxHorizontalFieldOfView = 32;
            // Both axes get the same cap of 32 on the calculator's field of view.
            calculator.MaxVerticalFieldOfView = 32;

            this.calculator.LoadDatabase();

            this.LoadScenarios();
            LoadCameraImages();
            // Bindings in the XAML resolve against the calculator from here on.
            this.DataContext = calculator;

            calculator.UnitSystem = "Metrics";

            // The first scenario and camera pictures are set directly, because the change events
            // that normally supply them are not wired up yet.
            calculator.CurrentScenarioImage = GetScenarioImage(calculator.SelectedApplicationScenario);
            calculator.CurrentCameraModelImage = GetCameraModelImage(calculator.SelectedCamera.ImageFile);
            calculator.Recalculate();

            imgFirstManSV.ManObjectColor.Color = Color.FromArgb(255, 254, 216, 0);
            imgSecondManSV.ManObjectColor.Color = Color.FromArgb(255, 220, 166, 31);
                
            drgSecondManHorz.RightArrowFillBrush.Color = Color.FromArgb(255, 21, 59, 99);
            drgSecondManHorz.LeftArrowFillBrush.Color= Color.FromArgb(255, 21, 59, 99); 
            drgSecondManVert.TopArrowFillBrush.Color=Color.FromArgb(255, 21, 59, 99);
            drgSecondManVert.BottomArrowFillBrush.Color=Color.FromArgb(255, 21, 59, 99);
            
            imgBottomManCV.ManObjectColor.Color = Color.FromArgb(255, 254, 216, 0);
            imgTopManCV.ManObjectColor.Color = Color.FromArgb(255, 220, 166, 31);
                  
            imgTVFirstMan.ManObjectTVRect.Fill = new SolidColorBrush(Color.FromArgb(255, 254, 216, 0));
            imgTVSecondMan.ManObjectTVRect.Fill = new SolidColorBrush(Color.FromArgb(255, 220, 166, 31));

            imgTVFirstMan.ManObjectTVEllipse.Fill = new SolidColorBrush(Color.FromArgb(255, 254, 216, 0));
            imgTVSecondMan.ManObjectTVEllipse.Fill = new SolidColorBrush(Color.FromArgb(255, 220, 166, 31));

            // The handlers are attached last. The initial image assignments and Recalculate above
            // therefore reach neither calculator_PropertyChanged nor
            // calculator_ApplicationScenarioChanged.
            calculator.PropertyChanged += new PropertyChangedEventHandler(calculator_PropertyChanged);
            calculator.ApplicationScenarioChanged += calculator_ApplicationScenarioChanged;

        }

        /// <summary>
        /// Keeps the preview in step with the calculator. A new ClippingRect recrops in whichever
        /// mode the 1:1 checkbox selects. A checkbox that is null or indeterminate does nothing. A
        /// new camera swaps the camera picture, and in 1:1 mode it also resizes, because that size
        /// depends on the camera's resolution. In fit mode a camera change brings no recrop here.
        /// </summary>
        void calculator_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ClippingRect")
            {
                if (chkOneXOneMV != null && chkOneXOneMV.IsChecked != null && chkOneXOneMV.IsChecked == false)
                {
                    SetMonitorViewWithoutOneByOneScale();
                }
               else if (chkOneXOneMV != null && chkOneXOneMV.IsChecked != null && chkOneXOneMV.IsChecked == true)
                {
                     SetMonitorViewOneByOneScale();

                }
            }

            if (e.PropertyName == "SelectedCamera")
            {
                calculator.CurrentCameraModelImage = GetCameraModelImage(calculator.SelectedCamera.ImageFile);
                if (chkOneXOneMV != null && chkOneXOneMV.IsChecked != null && chkOneXOneMV.IsChecked == true)
                {
                    SetMonitorViewOneByOneScale();
                }
            }
        }

        /// <summary>
        /// A new scenario shows its picture, which LoadScenarios loaded.
        /// </summary>
        void calculator_ApplicationScenarioChanged(object sender, ApplicationScenarioChangedEventArgs e)
        {
            calculator.CurrentScenarioImage = GetScenarioImage(e.ScenarioName);
        }

        /// <summary>
        /// Starts with the fit version, which sets the cropped Source and the frame sizes, and then
        /// overwrites the sizes. The border's share of 1920×1080 is multiplied by the camera's
        /// pixels, so cameras with more pixels show a larger preview than the border.
        /// </summary>
        private void SetMonitorViewOneByOneScale()
        {
            SetMonitorViewWithoutOneByOneScale();

            if (chkOneXOneMV.IsChecked == true && chkOneXOneMV.IsChecked != null && calculator.SelectedCamera != null && bdrMonitorView != null)
            {
                double pv_bkgrnd_width = bdrMonitorView.Width / MonitorViewHorizontalPixels * calculator.SelectedCamera.Resolution.HorizontalPixels;
                double pv_bkgrnd_height = bdrMonitorView.Height / MonitorViewVerticalPixels * calculator.SelectedCamera.Resolution.VerticalPixels;

                rectBKShadeMV.Width = pv_bkgrnd_width;
                rectBKShadeMV.Height = pv_bkgrnd_height;
                imgMonitorView.Width = pv_bkgrnd_width;
                imgMonitorView.Height = pv_bkgrnd_height;

                // When the clip rectangle starts left of the scene or is wider than
                // imgFieldOfView, the picture shrinks by the covered fraction while the shade
                // keeps the full size. With a field of view 300 wide, a clip width of 400 and a
                // background of 160, the width is 160 × 0.75 = 120. The > 1 test keeps the width
                // above one unit.
                if ((calculator.ClippingRect.Rect.X < 0) || calculator.ClippingRect.Rect.Width > imgFieldOfView.Width)
                {
                    if (pv_bkgrnd_width * (imgFieldOfView.Width / calculator.ClippingRect.Rect.Width) > 1)
                        imgMonitorView.Width = pv_bkgrnd_width * (imgFieldOfView.Width / calculator.ClippingRect.Rect.Width);
                }
                // Same shrink on the vertical axis, based on the clip rectangle's Y and height.
                if ((calculator.ClippingRect.Rect.Y < 0) || calculator.ClippingRect.Rect.Height > imgFieldOfView.Height)
                {
                    if (pv_bkgrnd_height * (imgFieldOfView.Height / calculator.ClippingRect.Rect.Height) > 1)
                        imgMonitorView.Height = pv_bkgrnd_height * (imgFieldOfView.Height / calculator.ClippingRect.Rect.Height);
                }
            }
        }

        /// <summary>
        /// Crops the scenario picture using clip-rectangle units directly as bitmap pixels, with no
        /// conversion through the scene size, and stretches the crop to fill imgMonitorView.
        /// Negative X or Y become 0. If either dimension is larger than imgFieldOfView, both are
        /// replaced by its size. Any exception is swallowed and leaves the current Source in place.
        /// </summary>
        private void SetMonitorViewWithOneByOneScale()
        {
            try
            {
                int pixleLeft = (calculator.ClippingRect.Rect.X < 0) ? 0 : Convert.ToInt32(calculator.ClippingRect.Rect.X);
                int pixleTop = (calculator.ClippingRect.Rect.Y < 0) ? 0 : Convert.ToInt32(calculator.ClippingRect.Rect.Y);

                int pixleWidth = Convert.ToInt32(calculator.ClippingRect.Rect.Width);
                int pixleHeight = Convert.ToInt32(calculator.ClippingRect.Rect.Height);

                if (calculator.ClippingRect.Rect.Width > imgFieldOfView.Width || calculator.ClippingRect.Rect.Height > imgFieldOfView.Height)
                {
                    pixleWidth = (int)imgFieldOfView.Width;
                    pixleHeight = (int)imgFieldOfView.Height;
                }

                CroppedBitmap newCroppedBitmap = new CroppedBitmap(calculator.CurrentScenarioImage,
                                                    new Int32Rect(pixleLeft,
                                                    pixleTop,
                                                    pixleWidth,
                                                    pixleHeight));

                imgMonitorView.Stretch = Stretch.Fill;

                imgMonitorView.Source = newCroppedBitmap;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Fitted preview. The frame is 180×135 for a 4:3 camera and 240×135 otherwise, which also
        /// covers the case of no camera selected. The crop is converted from scene units to bitmap
        /// pixels. Any exception, for example from a null picture or from a crop that the bitmap
        /// rejects, is swallowed, and the previous Source stays.
        /// </summary>
        private void SetMonitorViewWithoutOneByOneScale()
        {
            try
            {
                if (calculator.SelectedCamera != null && calculator.SelectedCamera.HorizontalAspect == 4 && calculator.SelectedCamera.VerticalAspect == 3)
                {
                    imgMonitorView.Width = 180;
                }
                else
                {
                    imgMonitorView.Width = 240;
                }
                imgMonitorView.Height = 135;

                // Only in fit mode does this method set the shade and shrink the frame. In 1:1
                // mode the calling method resizes everything after it returns.
                if (chkOneXOneMV.IsChecked == false && chkOneXOneMV.IsChecked != null && calculator.SelectedCamera != null)
                {

                    double pv_bkgrnd_width = imgMonitorView.Width;
                    double pv_bkgrnd_height = imgMonitorView.Height;

                    rectBKShadeMV.Width = pv_bkgrnd_width;
                    rectBKShadeMV.Height = pv_bkgrnd_height;

                    if ((calculator.ClippingRect.Rect.X < 0) || calculator.ClippingRect.Rect.Width > imgFieldOfView.Width)
                    {
                        // Horizontal shrink by the covered fraction. A clip 400 wide over a
                        // 300-wide field of view turns a 240 frame into 180.
                        imgMonitorView.Width = pv_bkgrnd_width * (imgFieldOfView.Width / calculator.ClippingRect.Rect.Width);
                    }
                    if ((calculator.ClippingRect.Rect.Y < 0) || calculator.ClippingRect.Rect.Height > imgFieldOfView.Height)
                    {
                        if (pv_bkgrnd_height * (imgFieldOfView.Height / calculator.ClippingRect.Rect.Height) > 1)
                            imgMonitorView.Height = pv_bkgrnd_height * (imgFieldOfView.Height / calculator.ClippingRect.Rect.Height);
                    }
                }

                // Scene units become bitmap pixels through X × PixelWidth / SceneWidth in integer
                // arithmetic, multiplying first. With a scene width of 300 and a bitmap 1000
                // pixels wide, X = 60 maps to pixel 200. A negative X starts the crop at the left
                // edge.
                int pixleLeft = (calculator.ClippingRect.Rect.X < 0) ? 0 : (Convert.ToInt32(calculator.ClippingRect.Rect.X))
                    * calculator.CurrentScenarioImage.PixelWidth / CameraCalculator.SceneWidth;
                int pixleTop = (calculator.ClippingRect.Rect.Y < 0) ? 0 : (Convert.ToInt32(calculator.ClippingRect.Rect.Y))
                    * calculator.CurrentScenarioImage.PixelHeight / CameraCalculator.SceneHeight;

                int pixleWidth = Convert.ToInt32(calculator.ClippingRect.Rect.Width);
                int pixleHeight = Convert.ToInt32(calculator.ClippingRect.Rect.Height);

                // Each axis is capped on its own at the size of imgFieldOfView before the crop is
                // scaled to bitmap pixels.
                if (calculator.ClippingRect.Rect.Width > imgFieldOfView.Width)
                    pixleWidth = (int)imgFieldOfView.Width;
                if (calculator.ClippingRect.Rect.Height > imgFieldOfView.Height)
                    pixleHeight = (int)imgFieldOfView.Height;

                // The multiply comes before the divide here too, so the scale does not truncate:
                // a 1000-pixel bitmap gives 150 × 1000 / 300 = 500, and a bitmap narrower than 300
                // pixels still gives a width.
                int width = pixleWidth * calculator.CurrentScenarioImage.PixelWidth / CameraCalculator.SceneWidth;
                int height = pixleHeight * calculator.CurrentScenarioImage.PixelHeight / CameraCalculator.SceneHeight;

                CroppedBitmap newCroppedBitmap = new CroppedBitmap(calculator.CurrentScenarioImage,
                                                    new Int32Rect(pixleLeft, pixleTop, width, height));
                imgMonitorView.Source = newCroppedBitmap;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sizes the layout to the window. The scroll viewers keep 350 units of width free, and 200
        /// or 300 units of height. Then the saved positions of the floating panels are restored.
        /// Any exception is swallowed, so a bad value leaves the panels where they are.
        /// </summary>
        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                LayoutRoot.Width = this.ActualWidth;
                LayoutRoot.Height = this.ActualHeight;

                scrlVrLeftMenu.Height = this.ActualHeight - 300;

                //FOV Right Canvas
                scrlVwrRightCanvas.Width = this.ActualWidth - 350;
                scrlVwrRightCanvas.Height = this.ActualHeight - 200;

                //IVA Rigth Canvas
                scrlVwrIVACanvas.Width = this.ActualWidth - 350;
                scrlVwrIVACanvas.Height = this.ActualHeight - 200;

                //Disclaimer Right Canvas
                scrlVwrDisclaimer.Width = this.ActualWidth - 350;
                scrlVwrDisclaimer.Height = this.ActualHeight - 200;

                #region Draggable Container Setting
                Object MV_Left = GetCookie("CookieFOVMonitorViewLeft");
                Object MV_Top = GetCookie("CookieFOVMonitorViewTop");
                if ((MV_Left != null) && (MV_Top != null))
                {
                    newLeft = Convert.ToDouble(MV_Left);
                    newTop = Convert.ToDouble(MV_Top);

                    // Clamps against the container's size at this moment, so a position saved in a
                    // larger window is pulled back inside a smaller one.
                    CorrectDrgPanelTopLeft(drgFOVMonitorViewContainer);

                    drgFOVMonitorViewContainer.SetValue(Canvas.LeftProperty, newLeft);
                    drgFOVMonitorViewContainer.SetValue(Canvas.TopProperty, newTop);
                }

                Object CM_Left = GetCookie("CookieFOVCameraModelLeft");
                Object CM_Top = GetCookie("CookieFOVCameraModelTop");

                if ((CM_Left != null) && (CM_Top != null))
                {
                    // newLeft and newTop are reused here. The monitor panel's values were applied
                    // above before these overwrite them.
                    newLeft = Convert.ToDouble(CM_Left);
                    newTop = Convert.ToDouble(CM_Top);

                    CorrectDrgPanelTopLeft(drgFOVCameraModelContainer);

                    drgFOVCameraModelContainer.SetValue(Canvas.LeftProperty, newLeft);
                    drgFOVCameraModelContainer.SetValue(Canvas.TopProperty, newTop);
                }
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads each *.jpg in Images/Cameras next to the executable. A missing folder throws a
        /// DirectoryNotFoundException that this method does not catch, and Window_Loaded does not
        /// catch it either.
        /// </summary>
        private void LoadCameraImages()
        {
            string imagePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)
                +  System.IO.Path.DirectorySeparatorChar + "Images" + System.IO.Path.DirectorySeparatorChar
                + "Cameras";

            foreach (string filePath in Directory.EnumerateFiles(imagePath, "*.jpg"))
            {
                string fileName = System.IO.Path.GetFileName(filePath).ToLower();

                // With UriSource and no CacheOption set, the BitmapImage may decode the file when
                // it is first used rather than at EndInit.
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.UriSource = new Uri(filePath);
                img.EndInit();
   
                appCameraImagesDict.Add(fileName, img);

            }
           
        }

        /// <summary>
        /// Builds one BitmapImage per scenario from Images/ plus the scenario's ImageFileName. A
        /// key that is already present keeps its first picture.
        /// </summary>
        private void LoadScenarios()
        {

            foreach (KeyValuePair<string, ApplicationScenario> scenarioInfo in this.calculator.ApplicationScenariosDict)
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();

                string imageFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)
                + System.IO.Path.DirectorySeparatorChar + "Images" + System.IO.Path.DirectorySeparatorChar
                + scenarioInfo.Value.ImageFileName;

                img.UriSource = new Uri(imageFile);

                img.EndInit();

                if (!this.appScenarioImagesDict.Keys.Contains(scenarioInfo.Key))
                {
                    this.appScenarioImagesDict.Add(scenarioInfo.Key, img);

                }
            }
        }


        #region Implement IImage

        /// <summary>
        /// IImage size reported to the calculator, in pixels of the bitmap shown in imgFieldOfView.
        /// Returns 0 before the control exists, or when its Source is not a BitmapImage, such as
        /// null or a CroppedBitmap.
        /// </summary>
        public double HorizontalPixels
        {
            get
            {
                if (imgFieldOfView != null)
                {
                    BitmapImage img = imgFieldOfView.Source as BitmapImage;
                    if (img != null)
                    {
                        return img.PixelWidth;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Vertical counterpart of HorizontalPixels, with the same 0 fallback.
        /// </summary>
        public double VerticalPixels
        {
            get
            {
                if (imgFieldOfView != null)
                {
                    BitmapImage img = imgFieldOfView.Source as BitmapImage;
                    if (img != null)
                    {
                        return img.PixelHeight;
                    }
                }
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Returns null for an unknown scenario name. A null name throws from ContainsKey.
        /// </summary>
        public BitmapImage GetScenarioImage(string imgName)
        {
            if(this.appScenarioImagesDict.ContainsKey(imgName))
                return this.appScenarioImagesDict[imgName];
            return null;
        }

        /// <summary>
        /// Null or empty names, and names with no matching file, return null. Lower-casing matches
        /// the keys that LoadCameraImages stores.
        /// </summary>
        public BitmapImage GetCameraModelImage(string imgName)
        {
            if (!String.IsNullOrEmpty(imgName))
            {
                imgName = imgName.ToLower();
                if (this.appCameraImagesDict.ContainsKey(imgName))
                    return this.appCameraImagesDict[imgName];
            }
            return null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Switches mode first, so that the calculation expander opens only after its options panel
        /// is visible. The cast to bool throws if the checkbox is ever indeterminate.
        /// </summary>
        private void chkIsLensInfoAvailable_Click(object sender, RoutedEventArgs e)
        {
            LenInfoCheckedStateChange();
            if ((bool)chkIsLensInfoAvailable.IsChecked)
            {
                expdrFieldOfViewCalc.IsExpanded = true; //it should expand after chkIsLensInfoAvailable and spCalcFLOptions is visible
            }           
        }

        /// <summary>
        /// Checked means manual entry. The camera and lens lists are locked, the focal-length
        /// options are shown, and changeStateFromFLOption picks which input is derived. Unchecked
        /// restores the lists and makes both inputs editable again.
        /// </summary>
        private void LenInfoCheckedStateChange()
        {
            if ((bool)chkIsLensInfoAvailable.IsChecked == true)
            {
                //Manual Mode
                this.dlstLensModel.IsEnabled = false;
                this.dlstCameraFamily.IsEnabled = false;
                this.dlstCameraModel.IsEnabled = false;
                this.stkVariableFL.Visibility = System.Windows.Visibility.Hidden;
                this.expMore.Visibility = System.Windows.Visibility.Hidden;
                this.spCalcFLOptions.Visibility = System.Windows.Visibility.Visible;
                this.txtNoteFOVCalc.Visibility = System.Windows.Visibility.Hidden;
                this.changeStateFromFLOption();

               
            }
            else
            {
                this.dlstLensModel.IsEnabled = true;
                this.dlstCameraFamily.IsEnabled = true;
                this.dlstCameraModel.IsEnabled = true;
                this.stkVariableFL.Visibility = System.Windows.Visibility.Visible;
                this.expMore.Visibility = System.Windows.Visibility.Visible;
                this.spCalcFLOptions.Visibility = System.Windows.Visibility.Hidden;
                this.txtNoteFOVCalc.Visibility = System.Windows.Visibility.Visible;
                inpHorizontalFOVCalc.IsReadOnly = false;
                inpImgResolutionValue.IsReadOnly = false;
            }
        }

        /// <summary>
        /// The input that the chosen option computes becomes read-only. Calculating from distance
        /// and resolution locks the horizontal field of view, and calculating from distance and
        /// field of view locks the resolution. With neither option checked, both stay as they were.
        /// </summary>
        private void changeStateFromFLOption()
        {
            if (this.spCalcFLOptions.Visibility == System.Windows.Visibility.Visible)
            {
                if (this.rdoCalcFLfromODandIR.IsChecked == true)
                {
                    inpHorizontalFOVCalc.IsReadOnly = true;
                    inpImgResolutionValue.IsReadOnly = false;
                }
                else if (rdoCalcFLfromODandHFOV.IsChecked == true)
                {
                    inpHorizontalFOVCalc.IsReadOnly = false;
                    inpImgResolutionValue.IsReadOnly = true;
                }
            }
        }

        private void rdoFLCalcOption_Change(object sender, RoutedEventArgs e)
        {
            changeStateFromFLOption();
        }

        /// <summary>
        /// Reselects the first lens whenever the list has items but loses its selection, for
        /// example after its items change.
        /// </summary>
        private void dlstLensModel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dlstLensModel.Items.Count > 0 && dlstLensModel.SelectedIndex == -1)
                dlstLensModel.SelectedIndex = 0;
        }

        #region DRG FOV Canvas

        /// <summary>
        /// Begins a drag. Move and release handlers go on the pressed element itself, and mouse
        /// capture keeps their events arriving outside it. The offset is the press point inside the
        /// element. Only the two floating-panel handles get an overlay and Handled = true. For the
        /// other handles only the drag state is set here.
        /// </summary>
        private void DragObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
           DragObject = sender as UIElement;
           DragObject_IsDragging = true;
           DragObject_mouseOffset = e.GetPosition(DragObject);
           DragObject.PreviewMouseMove += new MouseEventHandler(DragObject_MouseMove);
           DragObject.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(DragObject_MouseLeftButtonUp);
           DragObject.CaptureMouse();
           this.Cursor = Cursors.Hand;

            UIElement ulCanvasElement = null;

            #region Floating FOV
                if (DragObject == drgMonitorViewFOV)
                    ulCanvasElement = drgFOVMonitorViewContainer;
                if (DragObject == drgCameraModelFOV)
                    ulCanvasElement = drgFOVCameraModelContainer;

                  if (ulCanvasElement == drgFOVCameraModelContainer || ulCanvasElement == drgFOVMonitorViewContainer)
               {
                   e.Handled = true;

                   m_OriginalLeft = Canvas.GetLeft(ulCanvasElement);
                   m_OriginalTop = Canvas.GetTop(ulCanvasElement);

                   // The overlay paints a half-transparent live copy of the container at its
                   // rendered size, on canFloatingCanvas.
                   VisualBrush brush = new VisualBrush(ulCanvasElement);
                   brush.Opacity = 0.5;
                   m_OverlayElement = new Rectangle();
                   m_OverlayElement.Width = ulCanvasElement.RenderSize.Width;
                   m_OverlayElement.Height = ulCanvasElement.RenderSize.Height;
                   m_OverlayElement.Fill = brush;

                   canFloatingCanvas.Children.Add(m_OverlayElement);
                   // At the press the mouse is exactly at the offset, so pos1 − offset is zero and
                   // the overlay starts on top of the container.
                   Point pos1 = Mouse.GetPosition(DragObject);
                   double newLeft = pos1.X - DragObject_mouseOffset.X + m_OriginalLeft;
                   double newTop = pos1.Y - DragObject_mouseOffset.Y + m_OriginalTop;
                   Canvas.SetLeft(m_OverlayElement, newLeft);
                   Canvas.SetTop(m_OverlayElement, newTop);
               }
            #endregion Floating FOV

        }

        /// <summary>
        /// Acts only while the left button is down and the pointer, measured in canSideViewIVA, is
        /// more than the system drag distance from the press offset. Each handle forwards the
        /// offset and position to its IVAObject method. The z-index swaps bring the dragged figure
        /// in front of the other one.
        /// </summary>
        private void DragObject_MouseMove(object sender, MouseEventArgs e)
        {
           DragObject = sender as UIElement;
           Point currentPosition = e.GetPosition(canSideViewIVA);
           Vector dragDelta = DragObject_mouseOffset - currentPosition;
            if ((DragObject != null) && e.LeftButton == MouseButtonState.Pressed
                && (Math.Abs(dragDelta.X) > SystemParameters.MinimumHorizontalDragDistance
                || Math.Abs(dragDelta.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    if (DragObject_IsDragging)
                    {
                        if (DragObject == drgFirstManHorz)
                        {
                            calculator.IVAObject.DragFirstManHorizontally(DragObject_mouseOffset, currentPosition);
                            imgSecondManSV.SetValue(Panel.ZIndexProperty, 1);
                            drgSecondManHorz.SetValue(Panel.ZIndexProperty, 1);
                            drgFirstManHorz.SetValue(Panel.ZIndexProperty, 2);
                            imgFirstManSV.SetValue(Panel.ZIndexProperty, 2);

                        }
                        else if (DragObject == drgSecondManHorz)
                        {
                            calculator.IVAObject.DragSecondManHorizontally(DragObject_mouseOffset, currentPosition);
                            imgSecondManSV.SetValue(Panel.ZIndexProperty, 2);
                            drgSecondManHorz.SetValue(Panel.ZIndexProperty, 2);
                            drgFirstManHorz.SetValue(Panel.ZIndexProperty, 1);
                            imgFirstManSV.SetValue(Panel.ZIndexProperty, 1);

                        }
                        else if (DragObject == drgSecondManVert)
                        {
                            calculator.IVAObject.DragSecondManVertically(DragObject_mouseOffset, currentPosition);
                            drgSecondManVert.SetValue(Panel.ZIndexProperty, 3);
                            drgFocalIntersectionVert.SetValue(Panel.ZIndexProperty, 2);
                        }
                        else if (DragObject == drgCameraSV)
                        {
                            calculator.IVAObject.DragCameraVertically(DragObject_mouseOffset, currentPosition);
                        }

                        else if (DragObject == drgFocalIntersectionVert)
                        {
                            calculator.IVAObject.DragInterceptVertically(DragObject_mouseOffset, currentPosition);
                            drgSecondManVert.SetValue(Panel.ZIndexProperty, 2);
                            drgFocalIntersectionVert.SetValue(Panel.ZIndexProperty, 3);
                        }

                        else if (DragObject == drgTV_HFOVMiddleHorz)
                        {
                            // The top-view handle measures the pointer in canTopViewIVA instead,
                            // since its geometry lives on that canvas.
                            currentPosition = e.GetPosition(canTopViewIVA);
                            calculator.IVAObject.DragTVMiddleHFOVHorizontally(DragObject_mouseOffset, currentPosition);
                        }
                        else if (DragObject == drgMonitorViewFOV || DragObject == drgCameraModelFOV)
                        {
                            //New Floating/Draggable FOV Container
                            Point pos = Mouse.GetPosition(DragObject);
                            double newLeft = pos.X - DragObject_mouseOffset.X + m_OriginalLeft;
                            double newTop = pos.Y - DragObject_mouseOffset.Y + m_OriginalTop;
                            Canvas.SetLeft(m_OverlayElement, newLeft);
                            Canvas.SetTop(m_OverlayElement, newTop);
                        }
                    }
                }
        }

        private void DragObject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            releaseDragging();
        }

        /// <summary>
        /// Unsubscribing matters. Every press adds new handlers, so without removing them later
        /// moves would run once for each earlier press. For the floating panels the overlay's last
        /// position is clamped and applied to the container, the overlay is removed, and the
        /// positions are saved.
        /// </summary>
        private void releaseDragging()
        {
            if (DragObject_IsDragging)
            {
                DragObject.PreviewMouseMove -= DragObject_MouseMove;
                DragObject.PreviewMouseLeftButtonUp -= DragObject_MouseLeftButtonUp;
                DragObject.ReleaseMouseCapture();
                DragObject_IsDragging = false;
                this.Cursor = Cursors.Arrow;
                Mouse.Capture(null);

                //Setting New Canvas Left and Top
                if (DragObject == drgMonitorViewFOV || DragObject == drgCameraModelFOV)
                {
                    FrameworkElement ulCanvasElement = null;

                    if (DragObject == drgMonitorViewFOV)
                        ulCanvasElement = drgFOVMonitorViewContainer;

                    else
                        ulCanvasElement = drgFOVCameraModelContainer;

                    newLeft = Canvas.GetLeft(m_OverlayElement);
                    newTop = Canvas.GetTop(m_OverlayElement);

                    // The left value must lie between 0 and the container width minus the panel
                    // width minus 20. With a 1000-wide container and a 300-wide panel the maximum
                    // is 680. The 0 test runs second, so when the panel does not fit, 0 wins.
                    if (newLeft >= tabCtrlContainer.ActualWidth - ulCanvasElement.ActualWidth - 20)
                        newLeft = tabCtrlContainer.ActualWidth - ulCanvasElement.ActualWidth - 20;
                    if (newLeft <= 0)
                        newLeft = 0;

                    // The same clamp on the vertical axis, with a margin of 100 at the bottom.
                    if (newTop >= tabCtrlContainer.ActualHeight - ulCanvasElement.ActualHeight - 100)
                        newTop = tabCtrlContainer.ActualHeight - ulCanvasElement.ActualHeight - 100;
                    if (newTop <= 0)
                        newTop = 0;

                    if (DragObject == drgMonitorViewFOV)
                    {
                        Canvas.SetLeft(drgFOVMonitorViewContainer, newLeft);
                        Canvas.SetTop(drgFOVMonitorViewContainer, newTop);
                    }

                    if (DragObject == drgCameraModelFOV)
                    {
                        Canvas.SetLeft(drgFOVCameraModelContainer, newLeft);
                        Canvas.SetTop(drgFOVCameraModelContainer, newTop);
                    }


                    canFloatingCanvas.Children.Remove(m_OverlayElement);
                    m_OverlayElement = null;
                    SetCookie();
                }

            }
        }


        /// <summary>
        /// Places a floating panel so that the dragger point lands on the parent point: the
        /// top-left is parent minus dragger. The panel is picked by comparing names, and its
        /// position is clamped before it is applied. DragObject must already be set, or the name
        /// lookup throws.
        /// </summary>
        public void DragObjectInFOVCalc(Point draggerPt, Point parentRelativePt)
        {
            //Geometry Design
            //(0--------------------> X)
            //(|____________DragPanel
            //(|            |        |
            //(|         Dragger     |
            //(|            |        |
            //(|___________|_________|
            //(|
            //(|
            //(Y
            //              Parent Container

            newLeft = parentRelativePt.X - draggerPt.X;
            newTop = parentRelativePt.Y - draggerPt.Y;

            if (DragObject.GetValue(FrameworkElement.NameProperty).ToString() == drgMonitorViewFOV.Name)
            {
                CorrectDrgPanelTopLeft(drgFOVMonitorViewContainer);
                drgFOVMonitorViewContainer.SetValue(Canvas.LeftProperty, newLeft);
                drgFOVMonitorViewContainer.SetValue(Canvas.TopProperty, newTop);
            }
            if (DragObject.GetValue(FrameworkElement.NameProperty).ToString() == drgCameraModelFOV.Name)
            {
                CorrectDrgPanelTopLeft(drgFOVCameraModelContainer);
                drgFOVCameraModelContainer.SetValue(Canvas.LeftProperty, newLeft);
                drgFOVCameraModelContainer.SetValue(Canvas.TopProperty, newTop);
            }
        }

        /// <summary>
        /// Clamps the shared newLeft and newTop so the panel lies between the container's
        /// Canvas.Left/Top and the container's size minus the panel's size. If the container has no
        /// Canvas.Left or Top, WPF returns NaN, every comparison with NaN is false, and the lower
        /// clamp does nothing.
        /// </summary>
        private void CorrectDrgPanelTopLeft(Border drgPnl)
        {
            //The new left, top must be corrected - BEFORE MOVING THE FLOATING ELEMENTS
            //Mostly, to calculate the New Left and New top
            //I assume that the left and top are top-left points of the PARENT Canvas
            if (newLeft >= tabCtrlContainer.ActualWidth - drgPnl.ActualWidth)
                newLeft = tabCtrlContainer.ActualWidth - drgPnl.ActualWidth;
            if (newLeft <= Convert.ToDouble(tabCtrlContainer.GetValue(Canvas.LeftProperty)))
                newLeft = Convert.ToDouble(tabCtrlContainer.GetValue(Canvas.LeftProperty));
            if (newTop >= tabCtrlContainer.ActualHeight - drgPnl.ActualHeight)
                newTop = tabCtrlContainer.ActualHeight - drgPnl.ActualHeight;
            if (newTop <= Convert.ToDouble(tabCtrlContainer.GetValue(Canvas.TopProperty)))
                newTop = Convert.ToDouble(tabCtrlContainer.GetValue(Canvas.TopProperty));
        }

        #endregion

        #region Print
        /// <summary>
        /// Prints the selected areas. All three IVA views without FOV prints the whole IVA tab. FOV
        /// alone prints GetFOVPrint. Any other mix is stacked in the order FOV, side, top, camera,
        /// with fixed snapshot sizes, and paged by PrintVisual. The two single-visual paths call
        /// PrintVisual on a dialog that is never shown, so they go to the default queue.
        /// </summary>
        private void cmdIVAPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDlg = new PrintDialog();
            StackPanel printPnl = new StackPanel();
            bool[] IncludeItems = new bool[4]; //Display order - FOV, SV, TV, CV.
            // The current tab is recorded so it is switched back after printing or a cancel. Any IVA
            // view selects the IVA tab, so those canvases are the shown, laid-out ones when rendered.
            tabSelectedIndex = tabCtrlContainer.SelectedIndex;

            if (chkIVAPrintSV.IsChecked == true || chkIVAPrintTV.IsChecked == true || chkIVAPrintCV.IsChecked == true)
                tabCtrlContainer.SelectedIndex = 1;

            // With no area selected the method returns early. The tab switch above needs an IVA
            // box to be checked, so on this path the tab is unchanged.
            if (chkIVAPrintSV.IsChecked != true && chkIVAPrintTV.IsChecked != true && chkIVAPrintCV.IsChecked != true && chkFOVPrint.IsChecked != true)
            {
                MessageBox.Show("Please select atleast one print area checkbox");
                return;
            }

            #region Selection Print
            else
            {

                if (chkIVAPrintSV.IsChecked == true && chkIVAPrintTV.IsChecked == true && chkIVAPrintCV.IsChecked == true && chkFOVPrint.IsChecked != true)
                {
                    try
                    {
                        printDlg.PrintVisual(tabIVA, "Printing IVA"); //print whole tab
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Printing failed: " + ex.Message);
                    }
                }
                else if (chkIVAPrintSV.IsChecked != true && chkIVAPrintTV.IsChecked != true && chkIVAPrintCV.IsChecked != true && chkFOVPrint.IsChecked == true)
                {
                    try
                    {
                        printDlg.PrintVisual(GetFOVPrint(), "Printing FOV");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Printing failed: " + ex.Message);
                    }
                }
            #endregion

                else //custom views
                {
                    // printPnl is new and empty here, so Clear has nothing to remove.
                    printPnl.Children.Clear();

                    if (chkFOVPrint.IsChecked == true)
                    {
                        printPnl.Children.Add(GetFOVPrint());
                        IncludeItems[0] = true;
                    }
                    if (chkIVAPrintSV.IsChecked == true)
                    {
                        printPnl.Children.Add(CreateElementImage(canSideViewIVA, "Intelligent Video Analysis Side View", 840, 500));
                        IncludeItems[1] = true;
                    }
                    if (chkIVAPrintTV.IsChecked == true)
                        printPnl.Children.Add(CreateElementImage(canTopViewIVA, "Intelligent Video Analysis Top View", 500, 350));
                    if (chkIVAPrintCV.IsChecked == true)
                        printPnl.Children.Add(CreateElementImage(grdCameraViewIVA, "Intelligent Video Analysis Camera View", 500, 400));

                    printPnl.HorizontalAlignment = HorizontalAlignment.Center;
                    PrintVisual(printPnl, "Printing Custom view");
                }
                // Restores the user's tab after any branch, including a cancelled dialog in
                // PrintVisual.
                tabCtrlContainer.SelectedIndex = tabSelectedIndex;
            }
        }


        /// <summary>
        /// Snapshots the element into a width × height bitmap at 96 DPI, so whatever lies outside
        /// that size is cut off, and puts a red title above it. The default queue's capabilities
        /// are fetched for the grdFOVCalcPrintChild case, which is scaled to 0.75 and laid out
        /// inside the printable area. The panel gets a 50-unit left and top margin.
        /// </summary>
        public StackPanel CreateElementImage(UIElement element, string titleText, int width, int height)
        {

            PrintDialog printDlg = new PrintDialog();

            PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);

            RenderTargetBitmap target = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            target.Render(element);
            StackPanel tempStackPanel = new StackPanel() ;
            tempStackPanel.Orientation = Orientation.Vertical;
            TextBlock txtBlock = new TextBlock();
            txtBlock.Text = (titleText);
            txtBlock.Foreground = new SolidColorBrush(Colors.Red);
            txtBlock.HorizontalAlignment = HorizontalAlignment.Left;
            txtBlock.TextAlignment = TextAlignment.Center;
            txtBlock.Height = 30;
            tempStackPanel.Children.Add(txtBlock);

            Image image2 = new Image { Source = target };
            image2.VerticalAlignment = VerticalAlignment.Top;
            image2.HorizontalAlignment = HorizontalAlignment.Left;
            image2.Stretch = Stretch.Fill;
            image2.MaxWidth = width;
            image2.Height = height;
            tempStackPanel.MaxHeight = height;
            tempStackPanel.MaxWidth = width;
            if (element == grdFOVCalcPrintChild)
            {
                double scale = 0.75;
                image2.LayoutTransform = new ScaleTransform(scale, scale);
                Size pageSize = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);
                image2.Measure(pageSize);
                image2.Arrange(new Rect(new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), pageSize));
            }
                tempStackPanel.Children.Add(image2);

            tempStackPanel.HorizontalAlignment = HorizontalAlignment.Left;
            tempStackPanel.Margin = new Thickness(50, 50, 10, 10);
            return tempStackPanel;
        }

        /// <summary>
        /// Shows the print dialog. If it is cancelled, nothing is printed and printPnl keeps its
        /// children. On OK the children are detached, because a WPF element can have only one
        /// logical parent, and placed two per page on 816×1056 pages, which is 8.5 × 11 inches at
        /// 96 units per inch. With three areas the pages hold [0,1] and [2].
        /// </summary>
        private void PrintVisual(StackPanel printPnl, String description)
        {
            PrintDialog printDlg = new PrintDialog();

            PrintCapabilities capabilities = printDlg.PrintQueue.GetPrintCapabilities(printDlg.PrintTicket);

            if (printDlg.ShowDialog() == true)
            {
                //Create a fixed document and fill in the necessary page content
                FixedDocument document = new FixedDocument();
                Size pageSize = new Size(816, 1056); //96Pixel/inch
                document.DocumentPaginator.PageSize = pageSize;

                //collecting the children of the stackpanel
                UIElement[] printPnlContent = new UIElement[4];
                // Copies at most four children, which covers the four areas that cmdIVAPrint_Click
                // can add.
                for (int i = 0; i < printPnl.Children.Count; ++i)
                {
                    printPnlContent[i] = printPnl.Children[i];
                }
                printPnl.Children.Clear();

                // Slots 0 and 1 go on the first page and slots 2 and 3 on the second. The areas
                // fill the slots from 0, so no page starts at an empty slot, and a null slot
                // leaves no gap.
                for (int pageCount = 0; pageCount < printPnlContent.Count() && printPnlContent[pageCount] != null; pageCount += 2) //one page content contain two elements
                {
                    //Create a new PageContent
                    PageContent pageContent = new PageContent();
                    document.Pages.Add(pageContent);

                    //Create a new FixedPage
                    FixedPage page = new FixedPage();

                    StackPanel tempStkPnlForPage = new StackPanel();
                    tempStkPnlForPage.MaxHeight = pageSize.Height;
                    tempStkPnlForPage.MaxWidth = pageSize.Width;

                    //1st child of the page
                    if (printPnlContent[pageCount] != null)
                        tempStkPnlForPage.Children.Add(printPnlContent[pageCount]);
                    if (printPnlContent[pageCount + 1] != null)
                        tempStkPnlForPage.Children.Add(printPnlContent[pageCount + 1]);

                    // Each page is measured with the printer's imageable width and the full page
                    // height, and arranged at the imageable origin.
                    Size pageSizeInside = new Size(capabilities.PageImageableArea.ExtentWidth, pageSize.Height);
                    tempStkPnlForPage.Measure(pageSizeInside);
                    tempStkPnlForPage.Arrange(new Rect(new Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), pageSizeInside));

                    page.Children.Add(tempStkPnlForPage);

                    ((IAddChild)pageContent).AddChild(page);
                }

                // Submits the fixed document, then restores the tab that was saved before
                // printing.
                printDlg.PrintDocument(document.DocumentPaginator, "IXDALIN Lens Calculator");
                tabCtrlContainer.SelectedIndex = tabSelectedIndex;
            }
        }

        #endregion

        /// <summary>
        /// Pressing a figure brings the man's vertical handle above the intersection handle, so the
        /// highlighted handle can be grabbed. The highlight is removed on release or when the mouse
        /// leaves.
        /// </summary>
        private void imgFirstManSV_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            drgSecondManVert.SetValue(Panel.ZIndexProperty, 3);
            drgFocalIntersectionVert.SetValue(Panel.ZIndexProperty, 2);
            HighlightMen();
        }

        private void imgFirstManSV_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RemoveHighlightMen();
        }

        private void imgFirstManSV_MouseLeave(object sender, MouseEventArgs e)
        {
            RemoveHighlightMen();
        }

        private void imgSecondManSV_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            drgSecondManVert.SetValue(Panel.ZIndexProperty, 3);
            drgFocalIntersectionVert.SetValue(Panel.ZIndexProperty, 2);
            HighlightMen();
        }

        private void imgSecondManSV_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RemoveHighlightMen();
        }

        private void imgSecondManSV_MouseLeave(object sender, MouseEventArgs e)
        {
            RemoveHighlightMen();
        }

        /// <summary>
        /// The reverse of the figure press: the intersection handle moves on top and the ray is
        /// highlighted.
        /// </summary>
        private void polyFirstRaySV_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            drgSecondManVert.SetValue(Panel.ZIndexProperty, 2);
            drgFocalIntersectionVert.SetValue(Panel.ZIndexProperty, 3);
            HighlightRay();
        }

        private void polyFirstRaySV_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RemoveHighlightRay();
        }

        private void polyFirstRaySV_MouseLeave(object sender, MouseEventArgs e)
        {
            RemoveHighlightRay();
        }

        /// <summary>
        /// Blue 1-unit borders on both figures and a red 7-unit border on the second man's vertical
        /// handle. RemoveHighlightMen sets all of these back to transparent and zero.
        /// </summary>
        private void HighlightMen()
        {
            imgSecondManSV.BorderBrush = new SolidColorBrush(Colors.Blue);
            imgFirstManSV.BorderBrush = new SolidColorBrush(Colors.Blue);

            imgSecondManSV.BorderThickness = new Thickness(1, 1, 1, 1);
            imgFirstManSV.BorderThickness = new Thickness(1, 1, 1, 1);
            drgSecondManVert.BorderThickness = new Thickness(7, 7, 7, 7);
            drgSecondManVert.BorderBrush = new SolidColorBrush(Colors.Red);

        }

        private void RemoveHighlightMen()
        {
            imgSecondManSV.BorderBrush = new SolidColorBrush(Colors.Transparent);
            imgFirstManSV.BorderBrush = new SolidColorBrush(Colors.Transparent);

            imgSecondManSV.BorderThickness = new Thickness(0, 0, 0, 0);
            imgFirstManSV.BorderThickness = new Thickness(0, 0, 0, 0);
            drgSecondManVert.BorderThickness = new Thickness(0, 0, 0, 0);
            drgSecondManVert.BorderBrush = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// Blue ray stroke and a red 7-unit border on the intersection handle. RemoveHighlightRay
        /// returns the stroke to gray and the border to none.
        /// </summary>
        private void HighlightRay()
        {
            polyFirstRaySV.Stroke = new SolidColorBrush(Colors.Blue);
            drgFocalIntersectionVert.BorderThickness = new Thickness(7, 7, 7, 7);
            drgFocalIntersectionVert.BorderBrush = new SolidColorBrush(Colors.Red);
        }

        private void RemoveHighlightRay()
        {
            polyFirstRaySV.Stroke = new SolidColorBrush(Colors.Gray);
            drgFocalIntersectionVert.BorderThickness = new Thickness(0, 0, 0, 0);
            drgFocalIntersectionVert.BorderBrush = new SolidColorBrush(Colors.Transparent);
        }

        #region Cookies

        /// <summary>
        /// Overwrites LensCalcLocalData.dat in the temp folder with both panels' positions as
        /// key=value pairs separated by semicolons. The second group starts with its own semicolon
        /// so that the two strings join cleanly. Numbers are formatted in the current culture. A
        /// write failure is swallowed, and the positions are simply not kept.
        /// </summary>
        private void SetCookie()
        {
            //Set FOV-Monitor VIew
            string strFOVMonitorViewCookie = "CookieFOVMonitorViewLeft=" + drgFOVMonitorViewContainer.GetValue(Canvas.LeftProperty) + ";"
            + "CookieFOVMonitorViewTop=" + drgFOVMonitorViewContainer.GetValue(Canvas.TopProperty);

            string strFOVCameraModelCookie = ";CookieFOVCameraModelLeft=" + drgFOVCameraModelContainer.GetValue(Canvas.LeftProperty) + ";"
            + "CookieFOVCameraModelTop=" + drgFOVCameraModelContainer.GetValue(Canvas.TopProperty);

            string strAllCookies = strFOVMonitorViewCookie + strFOVCameraModelCookie;

            try
            {
                System.IO.StreamWriter outFile = new System.IO.StreamWriter(System.IO.Path.GetTempPath() + "//LensCalcLocalData.dat");
                outFile.Write(strAllCookies);
                outFile.Close();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Reads the whole file on every call, so one resize reads it four times. Pairs are split
        /// on ';' and then '='. The first pair that has exactly two parts and a matching trimmed
        /// key wins, and its value is returned untrimmed. With
        /// "CookieFOVMonitorViewLeft=120;CookieFOVMonitorViewTop=40", the key
        /// CookieFOVMonitorViewTop gives "40". A missing or unreadable file gives null.
        /// </summary>
        private String GetCookie(String key)
        {
            key = key.Trim();

            String cookieValue = null;
            try
            {
                System.IO.StreamReader intFile = new System.IO.StreamReader(System.IO.Path.GetTempPath() + "//LensCalcLocalData.dat");
                String strAllString = intFile.ReadToEnd();
                intFile.Close();

                String[] key_value_pairs = strAllString.Split(';');

                foreach (String key_value_pair in key_value_pairs)
                {
                    String[] KeyValArray = key_value_pair.Split('=');
                    if (KeyValArray.Length == 2 && KeyValArray[0].Trim() == key)
                    {
                        cookieValue = KeyValArray[1];
                        break;
                    }

                }
            }
            catch
            {
            }
            return cookieValue;
        }

        #endregion

        /// <summary>
        /// Builds the FOV summary as bold runs under labels. Every expander is opened and the left
        /// menu laid out first, so the bound fields are realized before they are read. Each
        /// expander is closed back to its earlier state once its group has been read. The camera
        /// family, camera model and lens lists must each have a selection, or ToString throws.
        /// </summary>
        private StackPanel GetFOVPrint()
        {
            //All Components must be expanded
            bool bUsedCameraSettingExpanded = expdrCameraSettings.IsExpanded;
            bool bUsedLensSettingExpanded = expdrLensSettings.IsExpanded;
            bool bUsedFOVCalcExpanded = expdrFieldOfViewCalc.IsExpanded;
            bool bUsedIVAPODExpanded = expdrIVAPOD.IsExpanded;

            //So, that The lens Calculator can calculate correctly without expanders
            expdrCameraSettings.IsExpanded = true;
            expdrLensSettings.IsExpanded = true;
            expdrFieldOfViewCalc.IsExpanded = true;
            expdrIVAPOD.IsExpanded = true;

            //To make the current UI elements visible in proposal scale, it is sufficient to updatelayput of the parent Stackpanel (stkPnlLeftMenu)
            stkPnlLeftMenu.UpdateLayout();

            StackPanel printSV = new StackPanel() ;
            printSV.Margin = new Thickness(50, 50, 10, 10);
            printSV.Orientation = Orientation.Vertical;
            printSV.HorizontalAlignment = HorizontalAlignment.Left;

            StackPanel stkChild = new StackPanel();
            stkChild.Orientation = Orientation.Vertical;

            #region textblock
            TextBlock txtLensTitle = new TextBlock();
            txtLensTitle.Text = ("FOV LENS CALCULATION");
            txtLensTitle.Foreground = new SolidColorBrush(Colors.Red);
            txtLensTitle.HorizontalAlignment = HorizontalAlignment.Left;
            txtLensTitle.TextAlignment = TextAlignment.Center;
            txtLensTitle.Height = 20;

            TextBlock txtLensCamFam = new TextBlock();
            txtLensCamFam.Inlines.Add("Camera Family : ");
            txtLensCamFam.Inlines.Add(new Run() { Text = dlstCameraFamily.SelectedItem.ToString(), FontWeight = FontWeights.Bold });
            txtLensCamFam.Height = 20;

            TextBlock txtLensCamMod = new TextBlock();
            txtLensCamMod.Inlines.Add("Camera Model : ");
            txtLensCamMod.Inlines.Add(new Run() { Text = dlstCameraModel.SelectedValue.ToString(), FontWeight = FontWeights.Bold });
            txtLensCamMod.Height = 20;
            expdrCameraSettings.IsExpanded = bUsedCameraSettingExpanded;
            TextBlock txtLensLenMod = new TextBlock();
            txtLensLenMod.Inlines.Add("Lens Model : ");
            txtLensLenMod.Inlines.Add(new Run() { Text = dlstLensModel.SelectedValue.ToString(), FontWeight = FontWeights.Bold });
            txtLensLenMod.Height = 20;

            TextBlock txtLensLenFL = new TextBlock();
            txtLensLenFL.Inlines.Add("Lens Focal Length : ");
            txtLensLenFL.Inlines.Add(new Run() { Text = inpFocalLengthValue.Text + " mm", FontWeight = FontWeights.Bold});
            txtLensLenFL.Height = 20;
            expdrLensSettings.IsExpanded = bUsedLensSettingExpanded;

            TextBlock txtODFOVCalc = new TextBlock();
            txtODFOVCalc.Inlines.Add("Object Distance : ");
            txtODFOVCalc.Inlines.Add(new Run() { Text = inpObjectDistanceValue.Text + txtUnitObjectDistanceFOVCalc.Text, FontWeight = FontWeights.Bold });
            txtODFOVCalc.Height = 20;

            TextBlock txtIRFOVCalc = new TextBlock();
            txtIRFOVCalc.Inlines.Add("Image Resolution : ");
            txtIRFOVCalc.Inlines.Add(new Run() { Text = inpImgResolutionValue.Text + txtUnitImgResolutionFOVCalc.Text, FontWeight = FontWeights.Bold });
            txtIRFOVCalc.Height = 20;
           
            TextBlock txtHFOVFOVCalc = new TextBlock();
            txtHFOVFOVCalc.Inlines.Add("Horizontal Field of View : ");
            txtHFOVFOVCalc.Inlines.Add(new Run() { Text = inpHorizontalFOVCalc.Text + txtUnitHorzFOVCalc.Text, FontWeight = FontWeights.Bold });
            txtHFOVFOVCalc.Height = 20;

            TextBlock txtVFOVFOVCalc = new TextBlock();
            txtVFOVFOVCalc.Inlines.Add("Vertical Field of View : ");
            txtVFOVFOVCalc.Inlines.Add(new Run() { Text = txtVerticalFOVCalcValue.Text + txtVFOVCalcValueUnit.Text, FontWeight = FontWeights.Bold });
            txtVFOVFOVCalc.Height = 20;

            TextBlock txtAOVFOVCalc = new TextBlock();
            txtAOVFOVCalc.Inlines.Add("Angle of View (Horizontal) : ");
            txtAOVFOVCalc.Inlines.Add(new Run() { Text = inpLensAngleOfViewValue.Text + " °", FontWeight = FontWeights.Bold });
            txtAOVFOVCalc.Height = 20;

            TextBlock txtDCRIFOVCalc = new TextBlock();
            txtDCRIFOVCalc.Inlines.Add("Camera DCRI : ");
            // Prints the name of the calculator's DCRI value in CameraCalculator.MeasuredDCRI.
            txtDCRIFOVCalc.Inlines.Add(new Run() { Text = Enum.GetName(typeof(CameraCalculator.MeasuredDCRI), calculator.DCRIValue), FontWeight = FontWeights.Bold });
            txtDCRIFOVCalc.Height = 20;

            TextBlock txtVSHFOVCalc = new TextBlock();
            txtVSHFOVCalc.Inlines.Add("VSH : ");
            txtVSHFOVCalc.Inlines.Add(new Run() { Text = inpVSHValue.Text, FontWeight = FontWeights.Bold });
            txtVSHFOVCalc.Height = 20;

            expdrFieldOfViewCalc.IsExpanded = bUsedFOVCalcExpanded;
            #endregion //textblock

            #region IVA POD
            TextBlock txtPODIVA = new TextBlock();
            txtPODIVA.Inlines.Add("POD : ");
            txtPODIVA.Inlines.Add(new Run() { Text = inpPODValue.Text + "      " + txtPODIndicator.Text, FontWeight = FontWeights.Bold });
            txtPODIVA.Height = 20;


            expdrIVAPOD.IsExpanded = bUsedIVAPODExpanded;
            #endregion


            stkChild.Children.Add(txtLensTitle);
            stkChild.Children.Add(txtLensCamFam);
            
		    stkChild.Children.Add(txtLensCamMod);
            stkChild.Children.Add(txtLensLenMod);
            stkChild.Children.Add(txtLensLenFL);
            stkChild.Children.Add(txtODFOVCalc);
            stkChild.Children.Add(txtIRFOVCalc);
            stkChild.Children.Add(txtHFOVFOVCalc);
            stkChild.Children.Add(txtVFOVFOVCalc);
            stkChild.Children.Add(txtAOVFOVCalc);
			stkChild.Children.Add(txtDCRIFOVCalc);
			stkChild.Children.Add(txtVSHFOVCalc);
            stkChild.Children.Add(txtPODIVA);

           
            printSV.Children.Add(stkChild); //stkChile with children
            return printSV;
        }

        /// <summary>
        /// Checking camera info while manual lens mode is on reloads the database and goes back to
        /// list mode. Setting IsChecked from code does not raise Click, so the mode change is
        /// called directly.
        /// </summary>
        private void chkIsCameraInfoAvailable_Checked(object sender, RoutedEventArgs e)
        {
            if (chkIsLensInfoAvailable != null)
            if ((bool)chkIsLensInfoAvailable.IsChecked == true)
            {
               calculator.LoadDatabase();
               chkIsLensInfoAvailable.IsChecked = false;
               LenInfoCheckedStateChange();
            }
        }

        /// <summary>
        /// The 1:1 checkbox switches the preview between the camera-scaled and the fitted layout.
        /// </summary>
        private void chkOneXOneMV_Checked(object sender, RoutedEventArgs e)
        {
            SetMonitorViewOneByOneScale();
        }

        private void chkOneXOneMV_Unchecked(object sender, RoutedEventArgs e)
        {
                SetMonitorViewWithoutOneByOneScale();
        }

        /// <summary>
        /// Parses the three inputs in the current culture. Text that cannot be parsed is replaced
        /// by the calculator's value. Only the first changed value is written, in the order
        /// distance, resolution, field of view. If the distance goes from 10 to 12 and the field of
        /// view is also edited, only the distance is applied on this click.
        /// </summary>
        private void calculateBtnClicked(object sender, RoutedEventArgs e)
        {
            double od = 0;
            if (!double.TryParse(this.inpObjectDistanceValue.Text, out od))
            {
                this.inpObjectDistanceValue.Text = calculator.ObjectDistance.ToString();
                od = calculator.ObjectDistance;
            }

            double ir = 0;
            if (!double.TryParse(this.inpImgResolutionValue.Text, out ir))
            {
                this.inpImgResolutionValue.Text = calculator.ImageResolution.ToString();
                ir = calculator.ImageResolution;
            }
            double hfov = 0;
            if (!double.TryParse(this.inpHorizontalFOVCalc.Text, out hfov))
            {
                this.inpHorizontalFOVCalc.Text = calculator.HorizontalFieldOfView.ToString();
                hfov = calculator.HorizontalFieldOfView;
            }

            if (od != calculator.ObjectDistance)
            {
                calculator.ObjectDistance = od;
            }
            else if (ir != calculator.ImageResolution)
            {
                calculator.ImageResolution = ir;
            }
            else if (hfov != calculator.HorizontalFieldOfView)
            {
                calculator.HorizontalFieldOfView = hfov;
            }
        }
    }
}
