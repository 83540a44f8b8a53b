// Modal form of ProductController.CreateFeature.
$(function () {
    LAM.modalForm('#product-feature-create-modal', {
        load: '/AdminPanel/Product/CreateFeature',
        submit: '/AdminPanel/Product/CreateFeature',
        table: PRODUCT_TABLE
    });
});
