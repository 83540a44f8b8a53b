// Modal form of ProductController.UpdateFeature.
$(function () {
    LAM.modalForm('#product-feature-update-modal', {
        load: '/AdminPanel/Product/UpdateFeature',
        submit: '/AdminPanel/Product/UpdateFeature',
        table: PRODUCT_TABLE
    });
});
