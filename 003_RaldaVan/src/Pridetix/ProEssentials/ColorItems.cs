/*
 * Wraps a chart's color and background settings so that each property reads or writes a numbered
 * value on the native chart handle held by the owning PEBase. Integers go through Api.PEnget and
 * PEnset, and strings through Api.PEszget and PEszset. Colors travel as Win32 color integers, and
 * the value 1 stands for Color.Empty in both directions. Only the four basic colors fall back to
 * local fields while the owner is null, so OwnerObject must be assigned before the other
 * properties are used. Construction builds the child color collections, and OwnerObject later
 * hands the same owner to each of them; BaseGraphColorItems adds a two-dimensional point color
 * collection and axis colors.
 */
using System.Text;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Resources ;
using Pridetix.ProEssentials;

// ********************************************************************* //
//                          class ColorItems
// ********************************************************************* //

namespace Pridetix.ProEssentials
{
	/// <summary>
	/// Allows for changing viewing options.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never )]
	[ TypeConverter( typeof( MyConverter ))]	
public class ColorItems
{
	// ********************************************************************* //
	//                              Defaults
	// ********************************************************************* //
	//
    internal PEBase
		Owner;

    /// <summary>
    /// Shared scratch value for the color properties. Each getter or setter overwrites it before
    /// use, so its contents only mean something inside the call that just set it.
    /// </summary>
    internal int
		nTmp ;
	
	/// <summary>
	/// Monochrome color collection. Initialize creates it, and it is re-owned whenever OwnerObject
	/// is set.
	/// </summary>
	internal MonoColorItems
		m_MonoColorItems ;

	internal OneDimensionalColorArray
		m_SubsetColors ;

	internal OneDimensionalColorArray
		m_SubsetShades ;		

	/// <summary>
	/// Local copies of the four basic colors, read and written only while Owner is null. Once an
	/// owner exists, those properties go to the native handle instead.
	/// </summary>
	internal Color
		m_GraphForeColor ,
		m_GraphBackColor ,
		m_DeskColor ,
		m_TextColor ;
	
	internal Color
		_graphGradientStart ,
		_graphGradientEnd ;
	
	internal Enums.GradientStyle
		_graphGradientStyle ;
	
	internal Enums.BitmapStyle
		_graphBmpStyle ;
	
	internal string 
		_graphBmpFilename ;

	internal char[] myCharArray = new char[ 255 ] ;
    /// <summary>
    /// Receives native strings for the filename getters. DeskBmpFilename and GraphBmpFilename share
    /// it, so each getter converts it to a string right after filling it.
    /// </summary>
    internal System.Text.StringBuilder szBuffer = new System.Text.StringBuilder(256) ;
    // ********************************************************************* //
	//                           Construction
	// ********************************************************************* //
	//

	/// <summary>
	/// ColorItems constructor.
	/// </summary>
	public ColorItems() 
	{
		// These defaults match the DefaultValue attributes on GraphForeground and GraphBackground.
		// m_DeskColor and m_TextColor stay at default(Color), which is Color.Empty.
		m_GraphForeColor = Color.Black ;
		m_GraphBackColor = Color.White ;

		// This virtual call from the constructor runs a derived override before the derived
		// constructor body. Owner is still null here, so the child collections start without an
		// owner.
		Initialize() ;
	}

	/// <summary>
	/// ColorItems Initialize.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never )]
	public virtual void Initialize()
	{
		// Replaces the collection objects outright, and each receives the current Owner, which may
		// be null at this point.
		m_MonoColorItems = new MonoColorItems() ;
		m_MonoColorItems.OwnerObject = Owner ;

		// The values 2190 and 2195 are passed to the collection constructors.
		// BaseGraphColorItems.Initialize repeats them, so both places must stay in step.
		m_SubsetColors = new OneDimensionalColorArray( 2190 ) ;
		m_SubsetColors.OwnerObject = Owner ;
	
		m_SubsetShades = new OneDimensionalColorArray( 2195 ) ;
		m_SubsetShades.OwnerObject = Owner ;
	}

	// ********************************************************************* //
	//                              VARIABLES
	// ********************************************************************* //
	//
	
	/// <summary>
	/// PEBase object that owns this object.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ EditorBrowsable( EditorBrowsableState.Never )]
    [Browsable(false)]
    public PEBase OwnerObject
	{
		get { return Owner ; }
		// Propagates the owner, null included, to all three child collections. Colors cached in
		// the fields while the owner was null are not pushed to the native side here, so after
		// assignment the color getters report the native values.
		set { Owner = value ;
		m_MonoColorItems.OwnerObject = Owner ;
		m_SubsetColors.OwnerObject = Owner ;
		m_SubsetShades.OwnerObject = Owner ;
		
		} 
	}
	
	/// <summary>
	/// Gets or Sets the image that will be used for the drawing area's background.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public Image DeskBackgroundImage
	{
		// Returns the managed Image kept on the owner, not a value read back from the native
		// chart.
		get { return Owner.m_DeskBackgroundImage ; }
		set
		{
			// Releases the previously created GDI bitmap first, then sends 0 to the native side so
			// it no longer holds the deleted handle.
			if ( Owner.m_nInternalDeskBmpHandle != 0 )
			{
				Win32.DeleteObject(Owner.m_nInternalDeskBmpHandle );
				Owner.m_nInternalDeskBmpHandle = 0 ;

				Api.PEnset( Owner.m_hPE , 2117 , Owner.m_nInternalDeskBmpHandle );
			}
		
			// Storing null ends the setter here, leaving the native image cleared by the block
			// above.
			Owner.m_DeskBackgroundImage = value ;
			
			if ( Owner.m_DeskBackgroundImage == null ) return ;
			
			// The image is copied into a new Bitmap, and GetHbitmap creates a separate GDI bitmap.
			// Its handle is kept on the owner so the next assignment can delete it.
			Bitmap bmp = new Bitmap( Owner.m_DeskBackgroundImage ) ;
			
			Owner.m_nInternalDeskBmpHandle = bmp.GetHbitmap().ToInt32();
		
			// The handle is passed to the native side only when it is nonzero.
			if ( Owner.m_nInternalDeskBmpHandle != 0 ) 
			{
				Api.PEnset( Owner.m_hPE , 2117 , Owner.m_nInternalDeskBmpHandle );
			}
		}
	}

	/// <summary>
	/// Gets or Sets the image that will be used for the grid area's background.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable(false)]
	public Image GraphBackgroundImage
	{
		get 
		{
			// Images and handles are stored per slot, indexed by the value the native handle
			// returns for code 3006. For example, if it returns 2, slot 2 of
			// m_GraphBackgroundImage is read.
			return Owner.m_GraphBackgroundImage[ Api.PEnget( Owner.m_hPE , 3006 ) ] ; 
		}
		set
		{
			// Read once so that the delete, store and create steps all work on the same slot. If
			// that native index changes between a get and a set, they address different slots.
			int nWhatPage = Api.PEnget( Owner.m_hPE , 3006 ) ;

			// Same release-then-clear sequence as DeskBackgroundImage, but limited to the current
			// slot's handle.
			if ( Owner.m_nInternalGraphBmpHandle[ nWhatPage ] != 0 )
			{
				Win32.DeleteObject(Owner.m_nInternalGraphBmpHandle[ nWhatPage ] );
				Owner.m_nInternalGraphBmpHandle[ nWhatPage ] = 0 ;

				Api.PEnset( Owner.m_hPE , 2118 , Owner.m_nInternalGraphBmpHandle[ nWhatPage ] );
			}
			Owner.m_GraphBackgroundImage[ nWhatPage ] = value ;
			
			if ( Owner.m_GraphBackgroundImage[ nWhatPage ] == null ) return ;
			
			Bitmap bmp = new Bitmap( Owner.m_GraphBackgroundImage[ nWhatPage ] ) ;
			
			Owner.m_nInternalGraphBmpHandle[ nWhatPage ] = bmp.GetHbitmap().ToInt32();
		
			if ( Owner.m_nInternalGraphBmpHandle[ nWhatPage] != 0 ) 
			{
				Api.PEnset( Owner.m_hPE , 2118 , Owner.m_nInternalGraphBmpHandle [ nWhatPage ]);
			}
		}
	}

	/// <summary>
	/// Gets or Sets a class containing all the colors used for subsets.
	/// </summary>
	/// <example>
	/// <code>
	/// ProEssentials.Win.Graph.Bar graph ;
	/// 
	/// graph.ColorQuick.BackgroundColor = Desktop (Transparent) ;
	/// graph.ColorQuick.TextColor       = Black ;
	/// graph.ColorQuick.GraphForeground = Black ;
	/// graph.ColorQuick.GraphBackground = Blue ;
	/// 
	/// graph.ColorQuick.SubsetColors[ 0 ] = Cyan ;
	/// graph.ColorQuick.SubsetColors[ 1 ] = Magenta ;
	/// graph.ColorQuick.SubsetColors[ 2 ] = White ;
	/// 
	/// graph.ColorQuick.SubsetGridlines = Yellow ;
	/// graph.ColorQuick.LegendForeground = White ;
	/// graph.ColorQuick.LegendBackground = Brown ;
	/// graph.ColorQuick.DeskGradientStyle = "Right to Left" ;
	/// graph.ColorQuick.DeskGradientStart = Cyan ;
	/// graph.ColorQuick.DeskGradientEnd = Red ;
	/// </code>
	/// </example>
	[ DesignerSerializationVisibilityAttribute ( DesignerSerializationVisibility.Hidden )]
    [Browsable(false)]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public OneDimensionalColorArray SubsetColors 
	{ 
		// Replacing the collection does not set the new object's owner; only OwnerObject or
		// Initialize does that.
		get { return m_SubsetColors ; }  
		set { m_SubsetColors = value ; } 
	}
	
	/// <summary>
	/// Gets or Sets a class containing all the color shades used for subsets.
	/// </summary>
	[ DesignerSerializationVisibilityAttribute ( DesignerSerializationVisibility.Hidden )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
    [Browsable(false)]
    public OneDimensionalColorArray SubsetShades 
	{ 
		get { return m_SubsetShades ; }  
		set { m_SubsetShades = value; } 
	}
	
	/// <summary>
	/// Gets or Sets a class containing all the colors used for the entire graph when using monochrome color mode.
	/// </summary>
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public MonoColorItems Mono { get { return m_MonoColorItems ; } set { m_MonoColorItems = value ; } }

	/// <summary>
	/// Gets or Sets a viewing mode of the graph; ie. 2D, 3D, 4D...
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [Browsable(false)]
    public Enums.ViewingStyle ViewingStyle
	{
		// The native integer is cast straight to the enum with no range check, so a value outside
		// Enums.ViewingStyle comes back as an undefined enum member.
		get { return ( Enums.ViewingStyle ) Api.PEnget( Owner.m_hPE , 2230 ) ; }
		set { Api.PEnset( Owner.m_hPE , 2230 , ( int )value ) ; }
	}

	/// <summary>
	/// Gets or Sets the quick style of the graph.
	/// </summary>
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public Enums.QuickStyle QuickStyle
	{
		get { return ( Enums.QuickStyle ) Api.PEnget( Owner.m_hPE , 2672 ) ; }
		set { Api.PEnset( Owner.m_hPE , 2672 , ( int )value ) ; }
	}

	/// <summary>
	/// Use Bitmap Gradient.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	public bool BitmapGradientMode 
	{
		get
		{
			// Any nonzero native value counts as true, and the setter writes exactly 1 or 0.
			int nResult = Api.PEnget( Owner.m_hPE , 2703 ) ; // get the value

			if ( nResult != 0 ) return true ;
			else return false ;
		}
		set
		{
			int nValue ;

			if ( value) nValue = 1 ;
			else nValue = 0 ;

			Api.PEnset( Owner.m_hPE , 2703 , nValue) ;
		}
	}
	
	/// <summary>
	/// Color of grid area's bounding box and grid lines.
	/// </summary>
	[ NotifyParentProperty( true )]
	[ Description( "Color of grid area's bounding box and grid lines." )]
	[ DefaultValue( typeof( Color ) , "Black" ) ]
	public Color GraphForeground
	{
		get
		{
			// With no owner yet, the getter returns the local copy instead of touching a native
			// handle.
			if( Owner != null )
			{
				nTmp = Api.PEnget( Owner.m_hPE , 2335 ) ;

				// 1 is the marker for Color.Empty; any other value is a Win32 color, so 255
				// becomes Color.Red. A color whose Win32 value is exactly 1 therefore also reads
				// back as Color.Empty.
				if ( nTmp == 1 ) return Color.Empty ;
				else return ColorTranslator.FromWin32( nTmp ) ;
			}
			else return m_GraphForeColor ;
		}
		set
		{
			if( Owner != null )
			{
				// Color.Empty is stored as 1. Other colors go through ToWin32, which keeps only
				// red, green and blue, so Color.Red is sent as 255 and any alpha is dropped.
				if ( value == Color.Empty ) nTmp = 1 ;
				else nTmp = ColorTranslator.ToWin32( value ) ;
			
				Api.PEnset( Owner.m_hPE , 2335 , nTmp ) ;
			}
			else m_GraphForeColor = value ;
		}
	}

	/// <summary>
	/// Color of grid area's background.
	/// </summary>
	[ NotifyParentProperty( true )]
	[ Description( "Color of grid area's background." )]
	[ DefaultValue( typeof( Color ) , "White" ) ]
	public Color GraphBackground
	{
		get
		{
			// Same null-owner fallback and 1-as-Empty mapping as GraphForeground, applied to a
			// different native code.
			if( Owner != null )
			{
				nTmp = Api.PEnget( Owner.m_hPE , 2340 ) ;

				if ( nTmp == 1 ) return Color.Empty ;
				else return ColorTranslator.FromWin32( nTmp ) ;
			}
			else return m_GraphBackColor ;
		}
		set
		{
			if( Owner != null )
			{
				if ( value == Color.Empty ) nTmp = 1 ;
				else nTmp = ColorTranslator.ToWin32( value ) ;

				Api.PEnset( Owner.m_hPE , 2340 , nTmp ) ;
			}
			else m_GraphBackColor = value ;
		}
	}

	/// <summary>
	/// Color used as the background color behind titles and labels.
	/// </summary>
	[ Browsable( false )]
	[ Description( "Color used as the background color behind titles and labels." )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public Color Desk
	{
		get
		{
			// Same pattern as GraphForeground. Before an owner exists, a desk color that was never
			// set reads as Color.Empty, the field's default.
			if(  Owner != null )
			{
				nTmp = Api.PEnget( Owner.m_hPE , 2320 ) ;

				if ( nTmp == 1 ) return Color.Empty ;
				else return ColorTranslator.FromWin32( nTmp ) ;
			}
			else return m_DeskColor ;
		}
		set
		{
			if( Owner != null )
			{
				if ( value == Color.Empty ) nTmp = 1 ;
				else nTmp = ColorTranslator.ToWin32( value ) ;
				
				Api.PEnset( Owner.m_hPE , 2320 , nTmp ) ;
			}
			else m_DeskColor = value ;
		}
	}

	/// <summary>
	/// Color used as the foreground color for main titles and labels.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ Description( "Color used as the foreground color for main titles and labels." )]
    public Color Text
	{
		get 
		{
			if( Owner != null )
			{
				nTmp = Api.PEnget( Owner.m_hPE , 2325 ) ;

				if ( nTmp == 1 ) return Color.Empty ;
				else return ColorTranslator.FromWin32( nTmp ) ;
			}
			else return m_TextColor ;
		}
		set
		{
			if( Owner != null )
			{
				if ( value == Color.Empty ) nTmp = 1 ;
				else nTmp = ColorTranslator.ToWin32( value ) ;
			
				Api.PEnset( Owner.m_hPE , 2325, nTmp ) ;
			}
			else m_TextColor = value ;
		}
	}
	
	/// <summary>
	/// If BorderTypes property is set to drop-shadow, this property controls color of drop-shadow when BitmapGradientMode is FALSE.
	/// </summary>
	[ Description( "If BorderTypes property is set to drop-shadow, this property controls color of drop-shadow when BitmapGradientMode is FALSE." )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public Color Shadow
	{
		get
		{
			// Unlike the four colors above, this property has no null-owner fallback, so Owner
			// must be set before it is read or written.
			nTmp = Api.PEnget( Owner.m_hPE , 2330 ) ;

			if ( nTmp == 1 ) return Color.Empty ;
			else return ColorTranslator.FromWin32( nTmp ) ;
		}
		set
		{
			if ( value == Color.Empty ) nTmp = 1 ;
			else nTmp = ColorTranslator.ToWin32( value ) ;
			
			Api.PEnset( Owner.m_hPE , 2330 , nTmp ) ;
		}
	}

	/// <summary>
	/// ColorDefinition.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ Browsable( false )]
	public Color DeskGradientStart
	{
		get
		{
			// Uses the same 1-for-Empty encoding, so Color.Empty can be stored and read back as a
			// gradient color.
			nTmp = Api.PEnget( Owner.m_hPE , 2687 ) ;

			if ( nTmp == 1 )
				return Color.Empty ;
			else
				return ColorTranslator.FromWin32( nTmp ) ;
		}
		set
		{
			if ( value == Color.Empty ) nTmp = 1 ;
			else nTmp = ColorTranslator.ToWin32( value ) ;
			
			Api.PEnset( Owner.m_hPE , 2687 , nTmp ) ;
		}
	}
	
	/// <summary>
	/// ColorDefinition
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	public Color DeskGradientEnd
	{
		get
		{
			nTmp = Api.PEnget( Owner.m_hPE , 2688 ) ;
			
			if ( nTmp == 1 ) return Color.Empty ;
			else return ColorTranslator.FromWin32( nTmp ) ;
		}
		set
		{
			if ( value == Color.Empty ) nTmp = 1 ;
			else nTmp = ColorTranslator.ToWin32( value ) ;
				
			Api.PEnset( Owner.m_hPE , 2688 , nTmp ) ;
		}
	}

	/// <summary>
	/// GradientStyle
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
    public Enums.GradientStyle DeskGradientStyle
	{
		get 
		{
			// The enum passes as its integer value, and no validation happens here in either
			// direction.
			return ( Enums.GradientStyle ) Api.PEnget( Owner.m_hPE , 2689 ) ;
		}
		set
		{
			Api.PEnset( Owner.m_hPE , 2689 , ( int )value ) ;
		}
	}

	/// <summary>
	/// Set the bitmap styles.
	/// </summary>
	[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]	
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
    public Enums.BitmapStyle DeskBmpStyle
	{
		get { return ( Enums.BitmapStyle ) Api.PEnget( Owner.m_hPE , 2691 ) ; }
		set { Api.PEnset( Owner.m_hPE , 2691 , ( int )value ) ; }
	}

	/// <summary>
	/// Set or get the name of the bitmap file to paint in the background.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public string DeskBmpFilename
	{
		get
		{	
			// PEszget fills the shared szBuffer and ToString copies it out, so the returned string
			// is not affected by later reads into the same buffer.
			Api.PEszget( Owner.m_hPE , 2690 , this.szBuffer ) ;
			return this.szBuffer.ToString();
		}
		set 
		{
			// The string goes straight to the native handle; this class does not check it.
			Api.PEszset( Owner.m_hPE , 2690 , value ) ;
		}
	}
	
	/// <summary>
	/// Gets the starting gradient.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ Browsable( false )]
	public Color GraphGradientStart
	{
		get
		{
			nTmp = Api.PEnget( Owner.m_hPE , 2692 ) ;

			if ( nTmp == 1 ) return Color.Empty ;
			else return ColorTranslator.FromWin32( nTmp ) ;
		}
		set
		{
			if ( value == Color.Empty ) nTmp = 1 ;
			else nTmp = ColorTranslator.ToWin32( value ) ;
			
			Api.PEnset( Owner.m_hPE , 2692, nTmp ) ;
		}
	}
	
	/// <summary>
	/// Gets the ending gradient.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	public Color GraphGradientEnd
	{
		get
		{
			nTmp = Api.PEnget( Owner.m_hPE , 2693 ) ;

			if ( nTmp == 1 ) return Color.Empty ;
			else return ColorTranslator.FromWin32( nTmp ) ;
		}
		set
		{
			if ( value == Color.Empty ) nTmp = 1 ;
			else nTmp = ColorTranslator.ToWin32( value ) ;
			
			Api.PEnset( Owner.m_hPE , 2693, nTmp ) ;
		}
	}
	
	/// <summary>
	/// Gets or sets graph gradient style.
	/// </summary>
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public Enums.GradientStyle GraphGradientStyle
	{
		get { return ( Enums.GradientStyle ) Api.PEnget( Owner.m_hPE , 2694 ) ; }
		set { Api.PEnset( Owner.m_hPE , 2694 , ( int )value ) ; }
	}
	
	/// <summary>
	/// Gets or Sets the bitmap style.
	/// </summary>
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	public Enums.BitmapStyle GraphBmpStyle
	{
		get { return (Enums.BitmapStyle ) Api.PEnget( Owner.m_hPE , 2696 ) ; }
		set { Api.PEnset( Owner.m_hPE , 2696 , ( int )value ) ; }
	}
	
	/// <summary>
	/// Gets or Sets the name of the graph background bitmap.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public string GraphBmpFilename
	{
		get
		{	
			// Reuses the same szBuffer as DeskBmpFilename.
			Api.PEszget( Owner.m_hPE , 2695 , this.szBuffer ) ;
			return this.szBuffer.ToString();
		}
		set 
		{
			Api.PEszset( Owner.m_hPE , 2695 , value ) ;
		}
	}

	/// <summary>
	/// Graph is transparent.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public bool PngIsTransparent
	{
		get
		{
			// Same nonzero-is-true rule as BitmapGradientMode.
			int nResult = Api.PEnget( Owner.m_hPE , 2683 ) ; // get the value

			if ( nResult != 0 ) return true ;
			else return false ;
		}
		set
		{
			int nValue ;

			if ( value) nValue = 1 ;
			else nValue = 0 ;

			Api.PEnset( Owner.m_hPE , 2683 , nValue) ;
		}
	}
	
	/// <summary>
	/// Sets the tranparent color for PNG graphics.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public Color PngTransparentColor 
    {
        get 
        { 
            // Unlike the other colors, this property has no 1-for-Empty mapping and the raw value
            // goes through FromWin32. Setting Color.Empty sends ToWin32's result for it, 0, which
            // reads back as black.
            nTmp = Api.PEnget( Owner.m_hPE , 2684 ) ;
			
            return ColorTranslator.FromWin32( nTmp ) ;
        }
        set 
        {
            nTmp = ColorTranslator.ToWin32( value ) ;
			
            Api.PEnset( Owner.m_hPE , 2684 , nTmp ) ;
        }
    }
    
	/// <summary>
	/// Is PNG graphic interlaced.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public bool PngIsInterlaced
	{
		get
		{
			int nResult = Api.PEnget( Owner.m_hPE , 2685 ) ; // get the value

			if ( nResult != 0 ) return true ;
			else return false ;
		}
		set
		{
			int nValue ;

			if ( value) nValue = 1 ;
			else nValue = 0 ;

			Api.PEnset( Owner.m_hPE , 2685 , nValue) ;
		}
	}
	
	/// <summary>
	/// Jpeg Quality.
	/// </summary>
	[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public int JpgQuality 
	{ 
		// Passed through unchanged, with no range enforced here.
		get { return Api.PEnget( Owner.m_hPE , 2686 ) ; } 
		set { Api.PEnset( Owner.m_hPE , 2686 , value ) ; } 
	}
}

/// <summary>
/// Extends ColorItems with a per-point color collection and x and y axis colors. It relies on the
/// base constructor calling its Initialize override.
/// </summary>
[ TypeConverter( typeof( MyConverter ))]
[ EditorBrowsable( EditorBrowsableState.Never )]
public class BaseGraphColorItems : ColorItems

{

    /// <summary>
    /// Created in Initialize, which runs from the base constructor, so it exists before OwnerObject
    /// can first be set.
    /// </summary>
    internal TwoDimensionalColorArray
        m_PointColors;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void Initialize()
    {
        // Rebuilds the base collections itself instead of calling base.Initialize, so any change
        // to the base set must be mirrored here.
        m_MonoColorItems = new MonoColorItems();  
        m_MonoColorItems.OwnerObject = Owner;

        m_SubsetColors = new OneDimensionalColorArray(2190);
        m_SubsetColors.OwnerObject = Owner;

        m_PointColors = new TwoDimensionalColorArray(3258);
        m_PointColors.OwnerObject = Owner;

        m_SubsetShades = new OneDimensionalColorArray(2195);
        m_SubsetShades.OwnerObject = Owner;
    }

    /// <summary>
    /// Hides the base OwnerObject rather than overriding it, so this setter runs only when the
    /// object is reached through a BaseGraphColorItems reference. In addition to the base
    /// collections, it re-owns m_PointColors.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable( EditorBrowsableState.Never )]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

    public PEBase OwnerObject
    {
        get { return Owner; }
        set
        {
            Owner = value;
            m_MonoColorItems.OwnerObject = Owner;
            m_SubsetColors.OwnerObject = Owner;
            m_PointColors.OwnerObject = Owner;
            m_SubsetShades.OwnerObject = Owner;

        }
    }

    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public TwoDimensionalColorArray PointColors
    {
        // As with SubsetColors, assigning a new collection does not give it an owner.
        get { return m_PointColors; }
        set { m_PointColors = value; }
    }

    /// <summary>
    /// Gets or Sets color of y axis grid numbers and label.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Description("Gets or Sets color of y axis grid numbers and label.")]
	[ Browsable( false )]
    public Color YAxis
    {
        get
        {
            // Same 1-for-Empty encoding as the base colors, but without a null-owner fallback, so
            // Owner must be set first.
            nTmp = Api.PEnget(Owner.m_hPE, 3036);

            if (nTmp == 1) return Color.Empty;
            else return ColorTranslator.FromWin32(nTmp);
        }

        set
        {
            if (value == Color.Empty) nTmp = 1;
            else nTmp = ColorTranslator.ToWin32(value);

            Api.PEnset(Owner.m_hPE, 3036, nTmp);
        }
    }

    /// <summary>
    /// Gets or Sets color of x axis grid numbers / pointlabels and axis label.
    /// </summary>
    [Description("Gets or Sets color of x axis grid numbers / pointlabels and axis label.")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	[ Browsable( false )]
	[ EditorBrowsable( EditorBrowsableState.Always )]
	public Color XAxis
    {
        get
        {
            // Mirrors YAxis on its own native code.
            nTmp = Api.PEnget(Owner.m_hPE, 3038);

            if (nTmp == 1) return Color.Empty;
            else return ColorTranslator.FromWin32(nTmp);
        }

        set
        {
            if (value == Color.Empty) nTmp = 1;
            else nTmp = ColorTranslator.ToWin32(value);

            Api.PEnset(Owner.m_hPE, 3038, nTmp);
        }
    }
}

}
