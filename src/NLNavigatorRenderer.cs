/*
 * Paints navigator-style group headers for an NLNavigationList and sizes the selected group's
 * content area. UpdateBarInfo gives the selected group whatever height the stacked captions leave,
 * and RecalculateLayout stacks the captions, puts the selected group's items area (right of the
 * grip strip) under its caption and lays its items out there. DrawGroup paints
 * one header per call. It works out the group's interaction state and applies that state's
 * overrides to cloned caption styles. It then splits the caption into a grip strip and a text
 * area, and paints background, text, image and border inside the caption's border path. The
 * selected group's client area is drawn after its header, and scroll arrows are drawn separately
 * through DrawArrowButtons.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;







namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLNavigatorRenderer Class

/// <summary> 
/// Represents the draw component for a Navigator type NLNavigatorBar control.
/// </summary>
	public class NLNavigatorRenderer:NLNavigationListBaseRenderer
	{

		#region Constructors



		/// <summary>
		/// The owning list goes straight to the base renderer; this type adds no state of its own.
		/// </summary>
		internal NLNavigatorRenderer(NLNavigationList Owner):base(Owner)
		{


		}



		#endregion



		#region Overriden Methods



		/// <summary>
		/// Every group keeps a caption of CaptionHeight, and the selected group gets the rest of
		/// the client height, never less than 40 pixels. For example, a 300-pixel client with 5
		/// groups of 25-pixel captions gives 300 - 125 = 175. With 12 such groups the difference is
		/// 0, so the floor of 40 applies and the groups run past the client area.
		/// </summary>
		internal override void UpdateBarInfo()
		{

		NLNavigationList OwnerList=POwnerNLNavigationList;
	
			if(OwnerList!=null)
			{
				OwnerList.SelectedGroupHeight=Math.Max(40,(OwnerList.ClientRectangle.Height - GetShownGroupCount()*OwnerList.GroupStyle.CaptionHeight));
						
			}

		}

		/// <summary>
		/// Stacks the captions from the top, each CaptionHeight high and as wide as the client (a
		/// hidden group takes no room). The selected group's items area sits under its caption, right
		/// of the grip strip, SelectedGroupHeight high; its items fill it from the top, moved up by the
		/// group's scroll offset. The owner's scroll bar is hidden (0); nothing happens when the owner
		/// or its group collection is null.
		/// </summary>
		internal override void RecalculateLayout()
		{
		
		NLNavigationList OwnerList=POwnerNLNavigationList;
	
			if(OwnerList!=null)
			{
			NLNavigationListGroupCollection Groups=OwnerList.Groups;
	
				if(Groups!=null)
				{
					int TmpY=0;
					int TmpWidth=OwnerList.ClientRectangle.Width;
					int TmpGripWidth=OwnerList.GroupStyle.NavigatorGripWidth;

					foreach(NLNavigationListGroup TmpGroup in Groups)
					{
						int TmpCaptionHeight=(TmpGroup.Visible||OwnerList.DesignMode)?OwnerList.GroupStyle.CaptionHeight:0;
						TmpGroup.CaptionRectangle=new Rectangle(0,TmpY,TmpWidth,TmpCaptionHeight);

						if((OwnerList.SelectedIndexGroup==TmpGroup.GroupTagInfo.Index)&&(TmpCaptionHeight>0))
						{
							TmpGroup.ItemsSize=new Size(Math.Max(0,TmpWidth-TmpGripWidth),OwnerList.SelectedGroupHeight);
							TmpGroup.ClientRectangle=TmpGroup.ItemsRectangle;
							LayoutItems(TmpGroup,TmpGroup.ClientRectangle.Left,TmpGroup.ClientRectangle.Top-TmpGroup.DisplayRectangle.Y,TmpGroup.ClientRectangle.Width);
							TmpGroup.UpdateWhenResizing();
						}
						else
						{
							TmpGroup.ItemsSize=new Size(Math.Max(0,TmpWidth-TmpGripWidth),0);
							TmpGroup.ClientRectangle=TmpGroup.ItemsRectangle;
						}
						TmpGroup.Bounds=Rectangle.Union(TmpGroup.CaptionRectangle,TmpGroup.ClientRectangle);
						TmpY=TmpGroup.Bounds.Bottom;
					}

					OwnerList.UpdateScrollInformation(0);
				}

			}


		}


		/// <summary>
		/// Paints one group header and, for the selected normal-container group, its client area.
		/// Styles are cloned on each call so that state overrides never change the shared
		/// GroupStyle. The clones and the border path are disposed before the client area is drawn.
		/// </summary>
		internal override void DrawGroup(Graphics MyGraphics,NLNavigationListGroup group)
		{
		NLNavigationList OwnerList=OwnerListBar;
	
			if(OwnerList!=null)
			{

			// State priority is Pressed, then Hover, then Selected, so a selected group under the
			// cursor paints as Hover; a group matching none of these stays Normal.
			ControlStates State=ControlStates.Normal;

				if(OwnerList.MouseDownGroup==group)
				{
					State=ControlStates.Pressed;
				}
				else if(OwnerList.MouseMoveGroup==group)
				{
					State=ControlStates.Hover;
				}
				else if(OwnerList.SelectedIndexGroup==group.GroupTagInfo.Index)
				{
					State=ControlStates.Selected;
				}

			// The clones keep the per-state changes below local to this paint; the caption image
			// comes from the group, not from the style.
			PaintStyle TmpBackgroundStyle=(PaintStyle)OwnerList.GroupStyle.CaptionBackgroundStyle.Clone();
			BorderStyle TmpBorderStyle=(BorderStyle)OwnerList.GroupStyle.CaptionBorderStyle.Clone();
			TextStyle TmpTextStyle=(TextStyle)OwnerList.GroupStyle.CaptionTextStyle.Clone();
			ForegroundImageStyle TmpForegroundImageStyle=(ForegroundImageStyle)OwnerList.GroupStyle.CaptionImageStyle.Clone();
			TmpForegroundImageStyle.Image=group.Image;


			// Normal has no case, so a group in that state paints with the cloned caption styles
			// unchanged.
			switch(State)
				{
					case ControlStates.Hover:
					
					OwnerList.GroupStyle.StateStyles.HoverStyle.UpdateBorderStyle(TmpBorderStyle);
					OwnerList.GroupStyle.StateStyles.HoverStyle.UpdateCaptionTextStyle(TmpTextStyle);
					OwnerList.GroupStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(TmpForegroundImageStyle);
					OwnerList.GroupStyle.StateStyles.HoverStyle.UpdatePaintStyle(TmpBackgroundStyle);
					break;

					case ControlStates.Selected:
					
					OwnerList.GroupStyle.StateStyles.SelectedStyle.UpdateBorderStyle(TmpBorderStyle);
					OwnerList.GroupStyle.StateStyles.SelectedStyle.UpdateCaptionTextStyle(TmpTextStyle);
					OwnerList.GroupStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(TmpForegroundImageStyle);
					OwnerList.GroupStyle.StateStyles.SelectedStyle.UpdatePaintStyle(TmpBackgroundStyle);
					break;

					case ControlStates.Pressed:
					
					OwnerList.GroupStyle.StateStyles.PressedStyle.UpdateBorderStyle(TmpBorderStyle);
					OwnerList.GroupStyle.StateStyles.PressedStyle.UpdateCaptionTextStyle(TmpTextStyle);
					OwnerList.GroupStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(TmpForegroundImageStyle);
					OwnerList.GroupStyle.StateStyles.PressedStyle.UpdatePaintStyle(TmpBackgroundStyle);
					break;

				}	



			//recalculate Rectangles

			Rectangle TmpCaptionRectangle=group.CaptionRectangle;




			// The grip is a strip NavigatorGripWidth wide at the caption's left edge, and the text
			// area is the rest. With a caption at (0,100,200,30) and a grip width of 8, the grip
			// is (0,100,8,30) and the text area is (8,100,192,30).
			Rectangle TmpRectangleGrip=new Rectangle(TmpCaptionRectangle.Left,group.CaptionRectangle.Top,OwnerList.GroupStyle.NavigatorGripWidth,group.CaptionRectangle.Height);
			
			Rectangle TmpRectangleText=new Rectangle((group.CaptionRectangle.Left + OwnerList.GroupStyle.NavigatorGripWidth),group.CaptionRectangle.Top,group.CaptionRectangle.Width - OwnerList.GroupStyle.NavigatorGripWidth,group.CaptionRectangle.Height);


				// For headers below the top edge with an etched, raised or sunken border, all
				// three rectangles move up one pixel and grow by one, so the top edge rises while
				// the bottom stays put. A header with Top at 0 or less keeps its rectangles.
				if(TmpRectangleText.Top>0)
				{
					switch(TmpBorderStyle.BorderType)
					{
							case BorderTypes.Etched:
							case BorderTypes.Raised:
							case BorderTypes.Sunken:
							TmpCaptionRectangle.Y-=1;
							TmpCaptionRectangle.Height+=1;

							TmpRectangleGrip.Y-=1;
							TmpRectangleGrip.Height+=1;

							TmpRectangleText.Y-=1;
							TmpRectangleText.Height+=1;
						
							break;
						
						}

				}			



			GraphicsPath TmpBorderPath=TmpBorderStyle.GetGraphicsPath(TmpCaptionRectangle);



			// Fills are clipped to the border path so shaped corners stay unpainted; the clip is
			// reset before the border is drawn so the border stroke is not cut.
			MyGraphics.SetClip(TmpBorderPath);


				if(OwnerList.VisualStyle==ControlVisualStyles.Office2007)
				{
					 
					TmpBackgroundStyle.PaintOffice2007Background(MyGraphics,TmpRectangleText,OwnerList.GroupStyle.Office2007Scheme,Office2007BackgroundItem.NormalHeaderTab,State); 
					// The grip is always painted in the Pressed state, whatever the header's
					// state; only the text area uses the resolved state.
					OwnerList.GroupStyle.NavigatorGripBackgroundStyle.PaintOffice2007Background(MyGraphics,TmpRectangleGrip,OwnerList.GroupStyle.Office2007Scheme,Office2007BackgroundItem.NormalHeaderTab,ControlStates.Pressed); 
				}
				else if(OwnerList.VisualStyle==ControlVisualStyles.Office2003)
				{
					TmpBackgroundStyle.PaintOffice2003(MyGraphics,TmpRectangleText,OwnerList.GroupStyle.Office2003Scheme,State);
					OwnerList.GroupStyle.NavigatorGripBackgroundStyle.PaintOffice2003(MyGraphics,TmpRectangleGrip,OwnerList.GroupStyle.Office2003Scheme,ControlStates.Pressed);
				}
				else
				{
					TmpBackgroundStyle.Paint(MyGraphics,TmpRectangleText);	
					OwnerList.GroupStyle.NavigatorGripBackgroundStyle.Paint(MyGraphics,TmpRectangleGrip);
				}


				
				TmpTextStyle.PaintWithText(MyGraphics,TmpRectangleText,OwnerList.RightToLeft,group.Caption);
				// The caption image is painted into the grip strip, not beside the text.
				TmpForegroundImageStyle.Paint(MyGraphics,TmpRectangleGrip,OwnerList.RightToLeft);
				MyGraphics.ResetClip();


				if(OwnerList.VisualStyle==ControlVisualStyles.Office2007)
				{
					// The Office2007 border is always painted in the Normal state; other styles
					// pass a flag telling the border whether Office2003 colors apply.
					TmpBorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics,TmpBorderPath,OwnerList.GroupStyle.Office2007Scheme,ControlStates.Normal); 
				}
				else
				{
					TmpBorderStyle.PaintWithGraphicsPath(MyGraphics,TmpBorderPath,null,OwnerList.VisualStyle==ControlVisualStyles.Office2003,Office2003BorderColors.Default);
				}

				TmpBackgroundStyle.Dispose();
				TmpBorderStyle.Dispose();	
				TmpBorderPath.Dispose();			
				TmpForegroundImageStyle.Dispose();
				TmpTextStyle.Dispose();
			


				// Only the selected group with a Normal container type gets its client drawn here.
				// The items rectangle is widened by one pixel above and below, so items at
				// (0,130,200,100) draw into (0,129,200,102).
				if((OwnerList.SelectedIndexGroup==group.GroupTagInfo.Index)&&(group.ContainerType==NavigationListContainerTypes.ItemList))
				{
				
					
				
				Rectangle MyItemsRectangle=group.ItemsRectangle;
				Rectangle RectangleClientGroup=new	Rectangle(MyItemsRectangle.Left,(MyItemsRectangle.Top-1),MyItemsRectangle.Width,MyItemsRectangle.Height+2);
				
				this.DrawClient(MyGraphics,RectangleClientGroup,group,OwnerListBar);

				}
					
					

			}

			
		}


		/// <summary>
		/// Strokes the left, bottom and right edges of the group's items rectangle, leaving the top
		/// edge open.
		/// </summary>
		private void	DrawGroupBorder(Graphics MyGraphics,Pen MyPen,NLNavigationListGroup MyGroup)
		{

			MyGraphics.DrawLine(MyPen,new Point(MyGroup.ItemsRectangle.Left,MyGroup.ItemsRectangle.Top),new Point(MyGroup.ItemsRectangle.Left,MyGroup.ItemsRectangle.Bottom));
			MyGraphics.DrawLine(MyPen,new Point(MyGroup.ItemsRectangle.Left,MyGroup.ItemsRectangle.Bottom),new Point(MyGroup.ItemsRectangle.Right,MyGroup.ItemsRectangle.Bottom));
			MyGraphics.DrawLine(MyPen,new Point(MyGroup.ItemsRectangle.Right,MyGroup.ItemsRectangle.Bottom),new Point(MyGroup.ItemsRectangle.Right,MyGroup.ItemsRectangle.Top));


		}




		#endregion


		/// <summary>
		/// Up and down arrows are independent: each is drawn only when the group reports scrolling
		/// that way, so both, one or neither may appear.
		/// </summary>
		internal override void DrawArrowButtons(Graphics graphic, NLNavigationListGroup group)
		{

			if(group.NeedUpScrolling)
			{
				this.DrawArrowButton(graphic,group.UpArrowRectangle,false);
			}

			if(group.NeedDownScrolling)
			{
				this.DrawArrowButton(graphic,group.DownArrowRectangle,true);
			}
		
		}	

		/// <summary>
		/// Builds a triangle on a grid of thirds of the rectangle, with integer division
		/// truncating. For rect (10,20,18,18) the thirds are 6, so a down arrow is (16,26),
		/// (22,26), (19,32). An up arrow has its base at y 32 and its tip at (19,26).
		/// </summary>
		private void DrawArrowButton(Graphics graphic,Rectangle rect,bool downDirection)
		{
			
			int startX=rect.Left;
			int startY=rect.Top;
			int thirdHeight=rect.Height/3;
			int thirdWidth=rect.Width/3;

			Point[] apt = new Point[3];
			if (downDirection) 
			{
				apt[0] = new Point(startX+thirdWidth,startY+thirdHeight);	
				apt[1] = new Point(startX+2*thirdWidth,startY+thirdHeight);	
				apt[2] = new Point(startX+thirdWidth*3/2,startY+2*thirdHeight);	
			} 
			else 
			{
				apt[0] = new Point(startX+thirdWidth,startY+2*thirdHeight);
				apt[1] = new Point(startX+2*thirdWidth,startY+2*thirdHeight);
				apt[2] = new Point(startX+thirdWidth*3/2,startY+thirdHeight);
			}

			// The fill and outline cover the whole rectangle before the arrow is filled on top;
			// the GDI+ outline reaches one pixel past Right and Bottom.
			graphic.FillRectangle(Brushes.Aqua,rect);
			graphic.DrawRectangle(Pens.Black,rect);
			graphic.FillPolygon(Brushes.Black,apt);
		}



	}


	#endregion 





}
