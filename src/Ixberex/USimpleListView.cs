/*
 * Lays out fixed-size list items in a single row or column for the IUListView base. Init reads the
 * item size once from the prefab's IUListItemView. The overrides turn that size, spacing and
 * padding into the content size, the visible item count, the first visible index and each item's
 * anchored position. Item GameObjects are created on demand, kept in lstItems by index and reused.
 * Items past the current show count are deactivated rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Ixberex
{
	public class USimpleListView : IUListView
	{
		public Alignment alignment;
		List<GameObject> lstItems;
		Vector2 itemSize;
		
		public override void Init()
		{
			base.Init();
			IUListItemView listItemView = itemPrefab.GetComponent<IUListItemView>();
			// The item size is fetched once, with index -1, and then used for every item.
			itemSize = listItemView.GetItemSize(-1);
			lstItems = new List<GameObject>();
		}

		protected override void AdjustViewportSize(Vector2 contentSize)
		{
			if (alignment == Alignment.Mid)
			{
				// Only when the content is smaller than the scroll rect on either axis does the
				// viewport shrink to the content size. It then shifts left by half its width and
				// up by half its height.
				if (contentSize.x < scrollRectSize.x || contentSize.y < scrollRectSize.y)
				{
					viewPort.sizeDelta = contentSize;
					viewPort.anchoredPosition = 
						new Vector2
						(
							contentSize.x * -0.5f,
							contentSize.y *  0.5f
						);
				}
			}
		}


		public override int GetMaxShowItemNum()
		{
			int num = 0;
			switch (this.layout)
			{
			case Layout.Vertical:
				// The extra 1 covers an item that is partly shown at each edge. Example: height
				// 500, item 100, spacing 10 gives ceil(500/110) = 5, plus 1 = 6.
				num = (int)(Mathf.Ceil(this.scrollRectSize.y / (this.itemSize.y + this.spacing.y))) + 1;
				break;
			case Layout.Horizontal:
				num = (int)(Mathf.Ceil(this.scrollRectSize.x / (this.itemSize.x + this.spacing.x))) + 1;
				break;
			}
			return num;
		}
		
		public override int GetStartIndex()
		{
			//计算当前数据偏移量
			Vector2 pos = this.content.anchoredPosition;
			// The x offset is negated so that content moved left gives a positive offset. The y
			// offset is used as it is.
			pos.x *= -1;
			
			int index = 0;
			switch (this.layout)
			{
			case Layout.Vertical:
				// Example: offset 250 with item 100 and spacing 10 gives (int)(250/110) = 2.
				index = (int)(pos.y / (this.itemSize.y + this.spacing.y));
				break;
			case Layout.Horizontal:
				index = (int)(pos.x / (this.itemSize.x + this.spacing.x));
				break;
			}
			if (index < 0)
			{
				index = 0;
			}
			// An offset past the end resets to 0, not to the last index.
			if (index >= this.lstCount)
			{
				index = 0;
			}
			return index;
		}

		public override Vector2 GetItemAnchorPos(int index)
		{
			//计算锚点和锚点偏移值
			Vector2 anchorPos = Vector2.zero;
			Vector2 anchoredPos = Vector2.zero;
			Vector2 contentSize = (this.content.transform as RectTransform).rect.size;
			
			//水平布局
			if (this.layout == Layout.Horizontal)
			{
				// Both values are measured from the content's centre. Example: content width 600,
				// item width 100, spacing 10 and index 2 give -250 + 220 = -30, before padding is
				// added.
				anchorPos.x = -contentSize.x/2 + this.itemSize.x/2;
				anchoredPos.x = index * (this.itemSize.x + this.spacing.x);
				switch (this.alignment)
				{
				case Alignment.Top:
					anchoredPos.y = (contentSize.y - this.itemSize.y)/2;
					break;
				case Alignment.Bottom:
					anchoredPos.y = -(contentSize.y - this.itemSize.y)/2;
					break;
				}
			}
			//垂直布局
			else
			{
				anchorPos.y = contentSize.y/2 - this.itemSize.y/2;
				anchoredPos.y = -index * (this.itemSize.y + this.spacing.y);
				switch (this.alignment)
				{
				case Alignment.Left:
					anchoredPos.x = -(contentSize.x - this.itemSize.x)/2;
					break;
				case Alignment.Right:
					anchoredPos.x = (contentSize.x - this.itemSize.x)/2;
					break;
				}
			}
			
			//偏移
			anchoredPos.x += this.padding.x;
			// padding.y is subtracted because y grows upward, so this moves the items down from
			// the top edge.
			anchoredPos.y -= this.padding.y;
			
			return anchorPos + anchoredPos;
		}

		public override Vector2 GetContentSize()
		{
			Vector2 contentSize = this.scrollRectSize;
			int num = this.lstCount;
			switch (this.layout)
			{
			case Layout.Vertical:
				// Spacing is counted num-1 times and padding on both ends, so an empty list gives
				// only 2*padding. The other axis keeps the scroll rect size. Example: 3 items of
				// 100, spacing 10 and padding 5 give 300 + 20 + 10 = 330.
				contentSize.y = this.itemSize.y * num + this.spacing.y * (num > 0 ? num - 1 : num) + this.padding.y * 2;
				break;
			case Layout.Horizontal:
				contentSize.x = this.itemSize.x * num + this.spacing.x * (num > 0 ? num - 1 : num) + this.padding.x * 2;
				break;
			}
			return contentSize;
		}

		public override GameObject GetItemGameObject(Transform content, int index)
		{
			//创建结点
			if(index < lstItems.Count)
			{
				GameObject itemObj = lstItems[index];
				
				if (!itemObj.activeSelf)
				{
					itemObj.SetActive(true);
				}

				return lstItems[index];
			}
			GameObject go = UnityEngine.Object.Instantiate(this.itemPrefab, content, false);
			lstItems.Add(go);
			return go;
		}

		public override void HideUnusedItems()
		{
			//回收无用结点
			int i = this.GetCurrentShowItemNum();
			// Items from the current show count onward are hidden, so the items in use must occupy
			// lstItems starting at 0.
			while (lstItems != null && i < lstItems.Count)
			{
				if(lstItems[i].activeSelf)
				{
					lstItems[i].SetActive(false);
				}
				i++;
			}
		}
		
		public override Vector2 GetItemSize(int index)
		{
			return itemSize;
		}
	}
}
