using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

namespace BriefClips {
  public class Screenshot : Form
  {
    private System.ComponentModel.IContainer components;
    public Point StartPos;
    // Left Mouse button pressed state.
    public bool LeftMouseBtnDown;
    public Point EndPos;
    public Rectangle rect;
    public Bitmap bmp;
    Pen BorderPen;
    Color FillColor;
    SolidBrush FillBrush;
    SolidBrush BGBrush;
    // Graphics object to draw on this form window.
    Graphics gThisScreen;
    Rectangle FillRect;
    Region reg;


    //--Grab FULL Screen--
    //Use of GDI 32 for New image Capture.
    [System.Runtime.InteropServices.DllImport("GDI32.dll")]
    public static extern IntPtr CreateDC(IntPtr Driver, IntPtr Device, IntPtr NotUsed, IntPtr lpInitData);
    [System.Runtime.InteropServices.DllImport("GDI32.dll")]
    public static extern bool DeleteDC(IntPtr hdc);
    [System.Runtime.InteropServices.DllImport("GDI32.dll")]
    public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);


    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
      this.ClientSize = new System.Drawing.Size(732, 540);
      this.ControlBox = false;
      this.Cursor = System.Windows.Forms.Cursors.Cross;
      this.DoubleBuffered = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Screenshot";
      this.Opacity = 0.45D;
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.TopMost = true;
      this.TransparencyKey = System.Drawing.Color.White;
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Screenshot_MouseUp);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(
      this.Screenshot_MouseDown);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(
      this.Screenshot_MouseMove);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Screenshot_KeyDown);
      this.ResumeLayout(false);
    }
    public Screenshot() {
      InitializeComponent();
      LeftMouseBtnDown = false;
      StartPos = new Point(0, 0);
      EndPos = new Point(0, 0);
      rect = new Rectangle();
      FillRect = new Rectangle();
      reg = new Region(rect);
      BorderPen = new Pen(Color.FromArgb(17, 31, 151), 2);
      
      // The fill uses the TransparencyKey colour, so the selected area is drawn fully transparent
      // and the screen shows through it.
      FillColor = Color.FromArgb(TransparencyKey.A, //Alpha
                                TransparencyKey.R, //Red
                                TransparencyKey.G, //Green
                                TransparencyKey.B); //Blue
      FillBrush = new SolidBrush(FillColor);
      BGBrush = new SolidBrush(Color.FromArgb(BackColor.A,
                                              BackColor.R,
                                              BackColor.G,
                                              BackColor.B));
      gThisScreen = CreateGraphics();
      // SourceCopy writes the brush colours as they are, without blending them into what is
      // already drawn.
      gThisScreen.CompositingMode = CompositingMode.SourceCopy;
      gThisScreen.CompositingQuality = CompositingQuality.HighSpeed;
    }
    /// <summary>
    /// Disposes bmp, so a bitmap returned by capture() must not be used after this call.
    /// </summary>
    public  void Cleanup() {
      BorderPen.Dispose();
      FillBrush.Dispose();
      BGBrush.Dispose();
      reg.Dispose();
      gThisScreen.Dispose();
      if (bmp != null)
        bmp.Dispose();

      this.Dispose(true);
    }
    private void Screenshot_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Escape:
          this.Close();
          break;
        case Keys.A:
          break;
        case Keys.S:
          break;
      }//End of Switch
    }
    private void Screenshot_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        StartPos.X = e.X;
        StartPos.Y = e.Y;
        LeftMouseBtnDown = true;
      }
    }
    /// <summary>
    /// Nothing is drawn until a left-button press has set the start point.
    /// </summary>
    private void Screenshot_MouseMove(object sender, MouseEventArgs e)
    {
      if (!LeftMouseBtnDown)
        return;
     
      calcRect();
      drawSelectedRectangle();
    }
    /// <summary>
    /// The final calcRect leaves rect holding the selection, turned into screen coordinates, after
    /// the form closes, for capture() to use.
    /// </summary>
    private void Screenshot_MouseUp( object sender, MouseEventArgs e )
    {
      if (e.Button != MouseButtons.Left)
                return;
      LeftMouseBtnDown = false;
      calcRect();
      rect = RectangleToScreen(rect);
      this.Close();
    }
    /// <summary>
    /// Covers only the primary screen; its origin may be non-zero, but it is copied to 0,0 of the
    /// new bitmap.
    /// </summary>
    public static Bitmap grabFullScreen() {
      Rectangle bounds = Screen.PrimaryScreen.Bounds;
      Bitmap screenshot = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
      Graphics sg = Graphics.FromImage(screenshot);
      sg.CopyFromScreen(bounds.X, bounds.Y, 0, 0, bounds.Size, CopyPixelOperation.SourceCopy);
      sg.Dispose();
      return screenshot;
    }
    /// <summary>
    /// Returns null for a null source or an empty section; section is given in source-bitmap
    /// pixels.
    /// </summary>
    public static Bitmap CopyBmpRect(Bitmap srcBitmap, Rectangle section) {
      if (section.Width == 0 || section.Height == 0 || srcBitmap == null) return null;
      // Create the new bitmap and associated graphics object
      Bitmap nextBitmap = new Bitmap(section.Width, section.Height);
      Graphics g = Graphics.FromImage(nextBitmap);
       
      // Draw the given area (section) of the source image
      // at location 0,0 on the empty bitmap (nextBitmap)
      g.DrawImage(srcBitmap, 0, 0, section, GraphicsUnit.Pixel);
      g.Dispose();
      return nextBitmap;
    } // CopyBmRect
    

    /// <summary>
    /// Copies the area of the display at rect into bmp. A zero-width or zero-height rect makes the
    /// Bitmap constructor throw.
    /// </summary>
    public Bitmap capture() {
      IntPtr driverName = Marshal.StringToHGlobalAnsi("DISPLAY");
      IntPtr displayHdc = CreateDC(driverName, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
      Marshal.FreeHGlobal(driverName);
      Graphics displayGraphics = Graphics.FromHdc(displayHdc);
      bmp = new Bitmap(rect.Width, rect.Height, displayGraphics);
      Graphics graphics = Graphics.FromImage(bmp);
      // BitBlt needs raw handles; each GetHdc is paired with a ReleaseHdc before either Graphics
      // is used again. The display DC itself is deleted once both are released.
      IntPtr srcHdc = displayGraphics.GetHdc();
      IntPtr hdc = graphics.GetHdc();
      BitBlt(hdc, //hdcDest	 A handle to the destination device context.
             0,   // nXDest	 The x-coordinate, in logical units, of the upper-left corner of the destination rectangle.
             0,   //nYDest	 The y-coordinate, in logical units, of the upper-left corner of the destination rectangle.
             rect.Width,//nWidth	The width, in logical units, of the source and destination rectangles.
             rect.Height,//nHeight	 The height, in logical units, of the source and the destination rectangles.
             srcHdc, //hdcSrc	 A handle to the source device context.
             rect.Left,//nXSrc	  The x-coordinate, in logical units, of the upper-left corner of the source rectangle.
             rect.Top, //nYSrc	The y-coordinate, in logical units, of the upper-left corner of the source rectangle.
             Convert.ToInt32(CopyPixelOperation.SourceCopy));
      displayGraphics.ReleaseHdc(srcHdc);
      graphics.ReleaseHdc(hdc);
      graphics.Dispose();
      displayGraphics.Dispose();
      DeleteDC(displayHdc);
      return bmp;
    }//End of capture
    private Bitmap capture2() {
      Graphics myGraphics = this.CreateGraphics();
      Image memoryImage;
      Graphics memoryGraphics;
      IntPtr dc1, dc2;
      memoryImage = new Bitmap(this.ClientRectangle.Width,
                               this.ClientRectangle.Height, myGraphics);
      memoryGraphics = Graphics.FromImage(memoryImage);
      dc1 = myGraphics.GetHdc();
      dc2 = memoryGraphics.GetHdc();
      BitBlt(dc2,
             0,
             0,
             this.ClientRectangle.Width,
             this.ClientRectangle.Height,
             dc1,
             0,
             0,
             Convert.ToInt32(CopyPixelOperation.SourceCopy));
      myGraphics.ReleaseHdc(dc1);
      memoryGraphics.ReleaseHdc(dc2);
      memoryImage.Save("c:\\Captured.jpg", ImageFormat.Jpeg);
      return this.bmp;
    }//End of capture2
    /// <summary>
    ///   Draws the Rectangle in the Before Screen Capture
    ///   Phase of Execution
    /// </summary>
    private void drawSelectedRectangle( )
    {
      // Order matters: background first over everything outside the selection, then the
      // see-through fill, then the border on top.
      gThisScreen.FillRegion(BGBrush, reg);
      gThisScreen.FillRectangle(FillBrush, FillRect);
      gThisScreen.DrawRectangle(BorderPen, FillRect);
    }
    /// <summary>
    ///   Calculates the Rectangle
    /// </summary>
    private void calcRect()
    {
      //Erase
      reg.Union(rect);

      // The pointer is taken in client coordinates, the same as the start point.
      EndPos = PointToClient(MousePosition);

      // If the pointer is level with the start point on either axis, none of the four branches
      // match and rect keeps its previous value.
      if( EndPos.X < StartPos.X &&
          EndPos.Y < StartPos.Y )
      {
        rect.X = EndPos.X;
        rect.Y = EndPos.Y;
        rect.Width  = StartPos.X - EndPos.X;
        rect.Height = StartPos.Y - EndPos.Y;
      }//End of inner IF
      if( EndPos.X > StartPos.X &&
          EndPos.Y < StartPos.Y )
      {
        rect.X = StartPos.X;
        rect.Y = EndPos.Y;
        rect.Width  = EndPos.X - StartPos.X;
        rect.Height = StartPos.Y - EndPos.Y;
      }//End of inner If
      if( EndPos.X < StartPos.X &&
          EndPos.Y > StartPos.Y )
      {
        rect.X = EndPos.X;
        rect.Y =StartPos.Y;
        rect.Width  = StartPos.X - EndPos.X;
        rect.Height = EndPos.Y - StartPos.Y;
      }//End of inner If
      if( EndPos.X > StartPos.X &&
          EndPos.Y > StartPos.Y )
      {
        rect.X = StartPos.X;
        rect.Y = StartPos.Y;
        rect.Width  = EndPos.X - StartPos.X;
        rect.Height = EndPos.Y - StartPos.Y;
      }//End of inner IF
      reg.Exclude(rect);

      // Insets the fill by one pixel on each side inside the 2-pixel border; rect (10,10,100x50)
      // gives FillRect (11,11,98x48).
      FillRect.X = rect.X + 1;
      FillRect.Y = rect.Y + 1;
      FillRect.Width =  rect.Width - 2;
      FillRect.Height = rect.Height - 2;
    }//End of calcRect
 
  }//End of ScreenShoot
}//End of Namespace
