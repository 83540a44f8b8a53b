// Modal form of ProductController.Update.
$(function () {
    LAM.modalForm('#product-update-modal', {
        load: '/AdminPanel/Product/Update',
        submit: '/AdminPanel/Product/Update',
        table: PRODUCT_TABLE
    });
});
