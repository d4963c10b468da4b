/*
 * Shows nine album images as a cover-flow style row: each image is tilted, scaled, placed and
 * layered on the canvas by its distance from the current index. Mouse-wheel events from the
 * browser page and left clicks move a target index, clamped to the image range. A 10 ms dispatcher
 * timer redraws every image against the current index and only then copies the target into it, so
 * each move shows one tick later and jumps without easing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Windows.Threading;


namespace Calnovex
{
    public partial class MainPage : UserControl
    {
        private string[] ALBUMS = { "images/ep1.png", "images/ep2.png", "images/ep3.png", "images/ep4.png", "images/ep5.png", "images/ep6.png", "images/ep7.png", "images/ep8.png", "images/ep9.png" };
        private double CURRENT = 0;
        private double TARGET = 0;
        private List<Image> IMAGES = new List<Image>();
        private DispatcherTimer TIMER = new DispatcherTimer();
        

        
        public MainPage()
        {
            InitializeComponent();
            addImages();
            // The wheel handler is attached under both the DOMMouseScroll and onmousewheel event
            // names, on the window and on the document.
            HtmlPage.Window.AttachEvent("DOMMouseScroll", LayoutRoot_MouseWheel);
            HtmlPage.Window.AttachEvent("onmousewheel", LayoutRoot_MouseWheel);
            HtmlPage.Document.AttachEvent("onmousewheel", LayoutRoot_MouseWheel);
            startShow();
            
        }

        private void addImages()
        {
            for (int i = 0; i < ALBUMS.Length; i++)
            {   
                Image img = new Image();
                img.Source = new BitmapImage(new Uri(ALBUMS[i], UriKind.Relative));
                LayoutRoot.Children.Add(img);
                setImage(img, i);

                IMAGES.Add(img);
            }
        }


        private void setImage(Image image, int index)
        {
            double DIFF = index - CURRENT;

            PlaneProjection pp = new PlaneProjection();
            // Dividing |DIFF| * 65 by DIFF keeps only the sign, giving +65 degrees for images
            // right of centre, -65 for the left and 0 for the centre; substituting 1 avoids
            // dividing by zero.
            pp.RotationY = Math.Abs(DIFF) * 65 / (DIFF != 0 ? DIFF : 1);
            image.Projection = pp;

            double x;
            double y = 50;
            double SCALE = 1;
            // For a Width of 800 this gives 300.
            double CENTER = Width / 2 - 100;

            if (index == CURRENT)
            {
                x = CENTER;
                y = 40;
                SCALE = 1.15;
            }

            else if (index > CURRENT)
                x = CENTER + DIFF * 50 + 60;

            else
                x = CENTER + (DIFF * 50) - 40;

            ScaleTransform st = new ScaleTransform();
            st.ScaleX = SCALE;
            st.ScaleY = SCALE;
            image.RenderTransform = st;

            image.SetValue(Canvas.LeftProperty, x);
            image.SetValue(Canvas.TopProperty, y);

            // The centre image gets Z 0, its neighbours -100, then -200, so nearer images draw on
            // top.
            image.SetValue(Canvas.ZIndexProperty, ((int)-Math.Abs(DIFF)) * 100);
        }

        private void LayoutRoot_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            moveIndex(1);
        }

        private void LayoutRoot_MouseWheel(Object sender, HtmlEventArgs args)
        {
            double delta = 0;
            ScriptObject eventObj = args.EventObject;

            // A DOMMouseScroll event's detail is positive when scrolling down, and wheelDelta is
            // positive when scrolling up, hence the negation; a positive delta moves forward.
            if (eventObj.GetProperty("detail") != null)
                delta = (double)eventObj.GetProperty("detail");

            if (delta == 0 && eventObj.GetProperty("wheelDelta") != null)
                delta = -(double)eventObj.GetProperty("wheelDelta");

            delta = Math.Sign(delta);
            moveIndex(delta > 0 ? 1 : -1);
        }

        private void moveIndex(int value)
        {
            // With nine images TARGET stays in 0..8, so 8 + 1 stays 8.
            TARGET = TARGET + value;
            TARGET = Math.Max(0, TARGET);
            TARGET = Math.Min(IMAGES.Count - 1, TARGET);
        }


        private void timerTick(object sender, EventArgs e)
        {
            for (int i = 0; i < IMAGES.Count; i++)
            {
                setImage(IMAGES[i], i);
            }
            CURRENT = TARGET;
        }

        public void startShow()
        {

            // interval = 10 milliseconds
            TIMER = new DispatcherTimer();
            TIMER.Interval = new TimeSpan(0, 0, 0, 0, 10);
            TIMER.Tick += timerTick;
            TIMER.Start();
        }
    }
}
