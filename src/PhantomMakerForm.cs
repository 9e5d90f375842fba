/*
 * Lets the user write a text protocol describing a synthetic volume and view the result. The
 * sample buttons only replace the protocol text. Construct passes that text to
 * PhantomGenerator.Generate and opens the volume in a new ViewForm, and Initialize Random reseeds
 * PRALib.BoxMullerInit.
 */
using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class PhantomMakerForm : Form
    {
        public PhantomMakerForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }
        
        /// <summary>
        /// Writes the grammar help into the read-only box, then clicks button1 so that the form
        /// opens with the 256,256,63 protocol already filled in.
        /// </summary>
        void PhantomMaker_Load(object sender, EventArgs e)
        {
            tbFormatOfObjectExpression.Text = "Matrix Nx,Ny,Nz"
                + "\r\nSphere x,y,z,r,signal" +
                "\r\nBox x1,y1,z1,x2,y2,z2,signal" +
                "\r\nNoise" +
                "\r\nFilter Gaussian,3";
            
            button1.PerformClick();
        }
        /// <summary>
        /// Each sample overwrites the whole protocol text; nothing is generated until Construct is
        /// pressed.
        /// </summary>
        void btSample1_Click(object sender, EventArgs e)
        {
            tbProtocol.Text = "Matrix 512,512,100" +
                "\r\nBackground 100" +
                "\r\nSphere 64,64,50,0,500" +
                "\r\nSphere 96,64,50,0,500" +
                "\r\nSphere 128,64,50,1,500" +
                "\r\nSphere 160,64,50,0,500" +
                "\r\nSphere 192,64,50,2,500" +
                "\r\nSphere 256,64,50,3,500" +
                "\r\nSphere 320,64,50,4,500" +
                "\r\nSphere 384,64,50,5,500" +
                "\r\nSphere 64,128,50,6,500" +
                "\r\nSphere 128,128,50,7,500" +
                "\r\nSphere 192,128,50,8,500" +
                "\r\nSphere 256,128,50,9,500" +
                "\r\nSphere 320,128,50,10,500" +
                "\r\nSphere 384,128,50,11,500" +
                "\r\nSphere 64,180,50,14,500" +
                "\r\nSphere 192,180,50,15,500" +
                "\r\nSphere 320,180,50,16,500" +
                "\r\nSphere 60,180,50,14,500" +
                "\r\nSphere 180,180,50,15,500" +
                "\r\nSphere 300,180,50,16,500" +
                "\r\nSphere 420,180,50,17,500\r\n";
        }
        
        /// <summary>
        /// Each click builds a fresh volume and opens another window. GetTempPath ends with a
        /// directory separator, so the file name can be appended directly.
        /// </summary>
        void btConstruct_Click(object sender, EventArgs e)
        {
            var vol = PhantomGenerator.Generate(tbProtocol.Text);
            vol.Fullpath = System.IO.Path.GetTempPath() + "phantom.v";
            new ViewForm(new Volume[] { vol }).Show();
        }
        
        void btInitRand_Click(object sender, EventArgs e)
        {
        	// DateTime.Now.Millisecond lies between 0 and 999, so this gives at most 1000
        	// different seeds.
        	PRALib.BoxMullerInit((ulong)DateTime.Now.Millisecond);
        }
        
        /// <summary>
        /// Unlike the other samples, this one adds Noise and a Gaussian filter with parameter 3
        /// after the sphere.
        /// </summary>
        void btSample2_Click(object sender, EventArgs e)
        {
        	tbProtocol.Text = "Matrix 50,50,50" +
                "\r\nBackground 100" +
                "\r\nSphere 20,20,20,10,500" +
                "\r\nNoise   " +
                "\r\nFilter Gaussian,3" +
                "\r\n";
        }
        
        void button1_Click(object sender, EventArgs e)
        {
        	tbProtocol.Text = "Matrix 256,256,63" +
                "\r\nPixelSpacing 1.287,1.287,2.425" +
                "\r\nBackground 100" +
                "\r\nBox 200,100,15,210,150,15,1000" +
                "\r\n";
        }
        void button2_Click(object sender, EventArgs e)
        {
        	tbProtocol.Text = "Matrix 64,64,200" +
                "\r\nBackground 5000" +
                "\r\nMonteSphere 31.5,31.5,10,1,20000" +
                "\r\nMonteSphere 31.5,31.5,20,2,20000" +
                "\r\nMonteSphere 31.5,31.5,30,3,20000" +
                "\r\nMonteSphere 31.5,31.5,40,4,20000" +
                "\r\nMonteSphere 31.5,31.5,60,5,20000" +
                "\r\nMonteSphere 31.5,31.5,80,6,20000" +
                "\r\nMonteSphere 31.5,31.5,100,7,20000" +
                "\r\nMonteSphere 31.5,31.5,120,8,20000" +
                "\r\nMonteSphere 31.5,31.5,140,9,20000" +
                "\r\nMonteSphere 31.5,31.5,170,10,20000\r\n";
        }
        void btSample5_Click(object sender, EventArgs e)
        {
        	tbProtocol.Text = "Matrix 64,64,200\r\nBackground 0" +
                "\r\nTorus 32,32,32,20,10,1\r\n";
        }
    }
}
