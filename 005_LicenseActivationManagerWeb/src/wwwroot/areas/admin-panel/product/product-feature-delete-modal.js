// Modal form of ProductController.DeleteFeature.
$(function () {
    LAM.modalForm('#product-feature-delete-modal', {
        load: '/AdminPanel/Product/DeleteFeature',
        submit: '/AdminPanel/Product/DeleteFeature',
        table: PRODUCT_TABLE
    });
});
