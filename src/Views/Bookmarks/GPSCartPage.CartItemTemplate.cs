/*
 * Builds in code the visual row for one cart entry: a grid with the product picture on the left
 * and, beside it, the name, summary, a price line, and a quantity picker with a remove button.
 * LoadDataTemplate creates a fresh element tree on each call and binds it to the row's binding
 * context, reading Product and TotalQuantity from it. GetResource supplies styles, font families
 * and icon text, searching parentValues first and application resources second. FindReference
 * finds the element named "CartLayout" in the parents' name scopes, so the picker and the remove
 * button can bind to commands on that element's binding context. root and parentValues are read
 * during building, so they must be set before LoadDataTemplate runs.
 */
using System;
using GarleRo.Behaviors;
using GarleRo.Helpers;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GarleRo.Views.Bookmarks
{
    [global::Xamarin.Forms.Xaml.XamlFilePath("Views\\Bookmarks\\GPSCartPage.xaml")]
    [global::Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
public partial class GPSCartPage : global::Xamarin.Forms.ContentPage {

private sealed partial class CartItemTemplate
{
    /// <summary>The page the template builds rows for, and the elements whose resources and names it reads, nearest first.</summary>
    internal GPSCartPage root;
    /// <summary>
    /// Both GetResource and FindReference walk this array in order and stop at the first element
    /// that has the key or name, so an earlier entry shadows a later one.
    /// </summary>
    internal object[] parentValues;

    /// <summary>
    /// Returns the root grid typed as object; nothing is cached, so each row gets its own controls
    /// and its own bindings.
    /// </summary>
    internal object LoadDataTemplate()
    {
        var grid = new Grid();
        var quantityComboBox = new SfComboBox();

        // Each row's grid gets its own name scope, so many rows can each register
        // "QuantityComboBox" without clashing.
        var templateScope = new NameScope();
        NameScope.SetNameScope(grid, templateScope);
        ((INameScope)templateScope).RegisterName("QuantityComboBox", quantityComboBox);
        // The StyleId is filled with the registered name only when none is set, leaving any
        // existing value alone.
        if (quantityComboBox.StyleId == null)
        {
            quantityComboBox.StyleId = "QuantityComboBox";
        }

        grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
        grid.ColumnSpacing = 0d;
        grid.RowSpacing = 0d;
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        // The fifth row is 0 units high on phones and 1 unit elsewhere; no child is placed in it
        // here.
        grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(Device.Idiom == TargetIdiom.Phone ? 0d : 1d) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        // Product picture
        var productImage = new Image
        {
            Margin = new Thickness(16d),
            Aspect = Aspect.AspectFit,
            HeightRequest = 140d,
            WidthRequest = 120d
        };
        // Spanning rows 0 to 3 in the auto-width first column keeps the picture beside every text
        // row, which all sit in the star-width second column.
        Grid.SetRow(productImage, 0);
        Grid.SetRowSpan(productImage, 4);
        Grid.SetColumn(productImage, 0);
        productImage.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-200");
        // Downloaded images are kept in the cache for 14 days, so a row that is rebuilt for the
        // same URI can reuse the stored picture.
        var imageSource = new UriImageSource
        {
            CacheValidity = TimeSpan.FromDays(14),
            CachingEnabled = true
        };
        // Binding paths are relative to the row's binding context, so the entry must expose
        // Product.PreviewImage as a URI.
        imageSource.SetBinding(UriImageSource.UriProperty, new Binding("Product.PreviewImage"));
        productImage.Source = imageSource;
        grid.Children.Add(productImage);

        // Product name
        var nameLabel = new Label
        {
            Margin = new Thickness(0d, 16d, 0d, 4d),
            FontFamily = GetResource<string>("Montserrat-SemiBold"),
            FontSize = 14d,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            LineBreakMode = LineBreakMode.TailTruncation,
            MaxLines = 1,
            Style = GetResource<Style>("CommonLabelStyle")
        };
        Grid.SetRow(nameLabel, 0);
        Grid.SetColumn(nameLabel, 1);
        nameLabel.SetBinding(Label.TextProperty, new Binding("Product.Name"));
        nameLabel.SetDynamicResource(Label.TextColorProperty, "Gray-900");
        grid.Children.Add(nameLabel);

        // Product summary
        var summaryLabel = new Label
        {
            Margin = new Thickness(0d, 0d, 0d, 8d),
            FontFamily = GetResource<string>("Montserrat-Medium"),
            FontSize = 12d,
            LineBreakMode = LineBreakMode.TailTruncation,
            LineHeight = Device.RuntimePlatform == Device.Android ? 1.25d : -1d,
            MaxLines = 2,
            Style = GetResource<Style>("CommonLabelStyle")
        };
        // The summary line height set above is 1.25 on Android and -1 elsewhere; -1 is the Label
        // default, so other platforms keep their normal spacing.
        Grid.SetRow(summaryLabel, 1);
        Grid.SetColumn(summaryLabel, 1);
        summaryLabel.SetBinding(Label.TextProperty, new Binding("Product.Summary"));
        grid.Children.Add(summaryLabel);

        // Prices
        var priceLayout = new StackLayout
        {
            Margin = new Thickness(0d, 0d, 0d, 16d),
            Padding = new Thickness(0d),
            Orientation = StackOrientation.Horizontal,
            Spacing = 4d
        };
        Grid.SetRow(priceLayout, 2);
        Grid.SetColumn(priceLayout, 1);

        var discountPriceLabel = new Label
        {
            FontFamily = GetResource<string>("Montserrat-SemiBold"),
            FontSize = 20d,
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("CommonLabelStyle")
        };
        // The custom format "0 " rounds to a whole number and adds a trailing space: 12.4 becomes
        // "$12 ".
        discountPriceLabel.SetBinding(Label.TextProperty, new Binding("Product.DiscountPrice", stringFormat: "${0:0 }"));
        discountPriceLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
        priceLayout.Children.Add(discountPriceLabel);

        var actualPriceLabel = new Label
        {
            FontSize = 12d,
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("CommonLabelStyle"),
            TextDecorations = TextDecorations.Strikethrough,
            VerticalTextAlignment = TextAlignment.Center
        };
        // A dynamic resource follows later changes to the "Montserrat-Medium" entry, while fonts
        // read through GetResource are fixed when the row is built.
        actualPriceLabel.SetDynamicResource(Label.FontFamilyProperty, "Montserrat-Medium");
        // The list price always shows two decimals: 15 becomes "$15.00", drawn struck through.
        actualPriceLabel.SetBinding(Label.TextProperty, new Binding("Product.ActualPrice", stringFormat: "${0:0.00}"));
        priceLayout.Children.Add(actualPriceLabel);

        var discountPercentLabel = new Label
        {
            FontSize = 12d,
            HorizontalOptions = LayoutOptions.Start,
            Style = GetResource<Style>("CommonLabelStyle"),
            VerticalTextAlignment = TextAlignment.Center
        };
        discountPercentLabel.SetDynamicResource(Label.FontFamilyProperty, "Montserrat-Medium");
        // A value of 20 renders as " (20% OFF)"; the leading space separates it from the
        // struck-through price.
        discountPercentLabel.SetBinding(Label.TextProperty, new Binding("Product.DiscountPercent", stringFormat: " ({0}% OFF)"));
        discountPercentLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
        priceLayout.Children.Add(discountPercentLabel);

        grid.Children.Add(priceLayout);

        // Quantity and remove
        var actionLayout = new StackLayout
        {
            Margin = new Thickness(0d),
            Padding = new Thickness(0d),
            HorizontalOptions = LayoutOptions.Start,
            Orientation = StackOrientation.Horizontal,
            Spacing = 0d,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(actionLayout, 3);
        Grid.SetColumn(actionLayout, 1);

        var quantityBorder = new SfBorder
        {
            Margin = new Thickness(0d),
            Padding = new Thickness(0d),
            HeightRequest = 32d,
            HorizontalOptions = LayoutOptions.Start
        };
        quantityBorder.SetDynamicResource(SfBorder.BorderColorProperty, "Gray-300");
        quantityBorder.SetValue(SfBorder.CornerRadiusProperty, new Thickness(3d));
        quantityBorder.SetValue(SfBorder.HasShadowProperty, false);

        quantityComboBox.SetDynamicResource(SfComboBox.BorderColorProperty, "Gray-300");
        // The picker's choices come from the product's own Quantities list, so each product can
        // offer a different range.
        quantityComboBox.SetBinding(SfComboBox.DataSourceProperty, new Binding("Product.Quantities"));
        quantityComboBox.HorizontalOptions = LayoutOptions.StartAndExpand;
        quantityComboBox.SetValue(SfComboBox.MaximumDropDownHeightProperty, 200);
        // Two-way mode writes the chosen value back into the entry's TotalQuantity, and a change
        // to TotalQuantity updates the selection.
        quantityComboBox.SetBinding(SfComboBox.SelectedItemProperty, new Binding("TotalQuantity", BindingMode.TwoWay));
        quantityComboBox.SetValue(SfComboBox.ShowBorderProperty, false);
        quantityComboBox.Style = GetResource<Style>("CartComboBoxStyle");
        // The combo box's own text is drawn transparent; what the user reads is the custom view
        // label set below.
        quantityComboBox.SetValue(SfComboBox.TextColorProperty, Color.Transparent);
        quantityComboBox.WidthRequest = 90d;

        var quantityLabel = new Label
        {
            Margin = new Thickness(10d, 0d, 24d, 0d),
            BackgroundColor = Color.Transparent,
            FontSize = 14d,
            HorizontalTextAlignment = TextAlignment.Center,
            Style = GetResource<Style>("CommonLabelStyle")
        };
        quantityLabel.SetDynamicResource(Label.FontFamilyProperty, "Montserrat-Regular");
        // This binding's source is the combo box itself, not the row's context: selecting 3 makes
        // the label read "QTY: 3".
        quantityLabel.SetBinding(Label.TextProperty, new Binding("SelectedItem", stringFormat: "QTY: {0}", source: quantityComboBox));
        quantityComboBox.SetValue(SfComboBox.CustomViewProperty, quantityLabel);

        var dropDownSettings = new DropDownButtonSettings();
        dropDownSettings.SetValue(DropDownButtonSettings.WidthProperty, 30d);
        dropDownSettings.SetValue(DropDownButtonSettings.HeightProperty, 30d);

        var dropDownIcon = new Label
        {
            Margin = new Thickness(0d),
            FontFamily = GetResource<string>("FontIcons"),
            FontSize = 25d,
            HorizontalTextAlignment = TextAlignment.Center,
            Text = GetResource<string>("DropDownButtonIcon"),
            VerticalTextAlignment = TextAlignment.Center
        };
        dropDownIcon.SetDynamicResource(Label.TextColorProperty, "Gray-600");
        dropDownSettings.SetValue(DropDownButtonSettings.ViewProperty, dropDownIcon);
        quantityComboBox.SetValue(SfComboBox.DropDownButtonSettingsProperty, dropDownSettings);

        var dropDownBehavior = new SfComboBoxDropDownBehavior();
        // The command lives on the binding context of the element named "CartLayout", found
        // through the parents' name scopes, not on the row's entry.
        dropDownBehavior.SetBinding(SfComboBoxDropDownBehavior.CommandProperty, new Binding("BindingContext.QuantitySelectedCommand", source: FindReference("CartLayout")));
        quantityComboBox.Behaviors.Add(dropDownBehavior);

        quantityBorder.Content = quantityComboBox;
        actionLayout.Children.Add(quantityBorder);

        var removeButton = new SfButton();
        // The remove button's margin depends on the device idiom: a 24-unit left gap on phones,
        // and a 44-unit left and 16-unit right gap elsewhere.
        removeButton.SetValue(RTLHelper.MarginProperty, Device.Idiom == TargetIdiom.Phone
            ? new Thickness(24d, 0d, 0d, 0d)
            : new Thickness(44d, 0d, 16d, 0d));
        removeButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.RemoveCommand", source: FindReference("CartLayout")));
        // The "." path passes the whole row entry as the parameter, so the command knows which
        // entry to remove.
        removeButton.SetBinding(SfButton.CommandParameterProperty, new Binding("."));
        removeButton.SetValue(SfBorder.CornerRadiusProperty, new Thickness(4d));
        removeButton.HeightRequest = 32d;
        removeButton.HorizontalOptions = LayoutOptions.Start;
        removeButton.Style = GetResource<Style>("SfButtonStyle");
        removeButton.VerticalOptions = LayoutOptions.Center;
        removeButton.WidthRequest = 92d;

        var removeLabel = new Label
        {
            FontFamily = GetResource<string>("Montserrat-SemiBold"),
            FontSize = 14d,
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            Style = GetResource<Style>("CommonLabelStyle"),
            Text = "Remove"
        };
        removeLabel.SetDynamicResource(Label.TextColorProperty, "HyperLink");
        removeButton.SetValue(SfButton.ContentProperty, removeLabel);

        actionLayout.Children.Add(removeButton);
        grid.Children.Add(actionLayout);

        // The grid owns every control built above, so the whole row is returned as this one
        // element.
        return grid;
    }

    /// <summary>
    /// Returns the first match for key in parentValues, or in application resources if no parent
    /// has it, converted to T. An OnPlatform&lt;T&gt; or OnIdiom&lt;T&gt; entry converts implicitly
    /// to the value for the current platform or idiom. A missing key or a value of another type
    /// yields default(T), for example a null Style.
    /// </summary>
    private T GetResource<T>(string key)
    {
        object value = null;
        var found = false;

        if (parentValues != null)
        {
            foreach (var parent in parentValues)
            {
                // Non-visual parents and parents with no resource dictionary are skipped.
                if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
                {
                    found = true;
                    break;
                }
            }
        }

        // Application resources are read only when no parent had the key, so a parent's entry
        // overrides the application-wide one.
        if (!found && Application.Current?.Resources != null)
        {
            Application.Current.Resources.TryGetValue(key, out value);
        }

        // A direct match is checked first; the wrapper checks below only matter for entries that
        // are not already of type T.
        if (value is T typed)
        {
            return typed;
        }
        if (value is OnPlatform<T> onPlatform)
        {
            return onPlatform;
        }
        if (value is OnIdiom<T> onIdiom)
        {
            return onIdiom;
        }
        return default(T);
    }

    /// <summary>
    /// Asks each parent's own name scope for name in array order and returns the first element
    /// found. It returns null when parentValues is null, when no parent is a BindableObject with a
    /// scope, or when no scope knows the name.
    /// </summary>
    private object FindReference(string name)
    {
        if (parentValues == null)
        {
            return null;
        }

        foreach (var parent in parentValues)
        {
            if (parent is BindableObject bindable)
            {
                // Only a scope attached to the parent itself is consulted; a parent with no scope
                // gives null and is passed over.
                var scope = NameScope.GetNameScope(bindable);
                var element = scope?.FindByName(name);
                if (element != null)
                {
                    return element;
                }
            }
        }
        return null;
    }
}
}
}
